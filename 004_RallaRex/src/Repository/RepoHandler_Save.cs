/*
 * Turns single setting changes into "set" commands for a connected device and mirrors accepted
 * values into the in-memory repository. Most methods fill a new RepoConfig.CommandHandler with
 * section, group, param, an optional sub and a text value. They pass it to
 * MainWindow_SendCommand_ProcessSet on the application's main window and write the new value into
 * ActiveRepo only when that call returns true, then return the same flag. Zero-based index
 * arguments become one-based names such as "in3" or "filter2". Per-channel values go out either as
 * one value or as a bracketed pair, chosen by the ActiveRepo mapper. Text is wrapped in quotes by
 * Helper_FormatOutgoingNameString, and numbers with decimals are written with the invariant
 * culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;

namespace RallaRex.Repository
{
	/// <summary>
	/// Holds only static methods and no fields, so all shared state lives in the main window's
	/// ActiveRepo. Every method casts Application.Current.MainWindow to MainWindow, sometimes
	/// several times per call. A main window of any other type makes that cast throw
	/// InvalidCastException, so these methods must run where the application's main window is a
	/// MainWindow.
	/// </summary>
	internal class RepoHandler_Save
	{
        /// <summary>
        /// Sends the device name as a quoted string, so Studio goes out as "Studio", and caches the
        /// unquoted text in device_config.name. The return value is exactly the send result, so
        /// callers can tell whether the cache was touched.
        /// </summary>
        public static bool RepoSave_device_config_name(string name)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "config";
            command.param = "name";
            // Calling ToString on a string returns the same text, so its only effect here is that
            // a null name throws NullReferenceException before any command is built or sent.
            command.value = Helper_FormatOutgoingNameString(name.ToString());

            // The cache is written only after the send reports success. A rejected or failed send
            // therefore leaves ActiveRepo holding the previous name, and this pattern of send
            // first, then mirror, repeats through most setters below.
            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.name = name;
            }

            return b;
        }

        /// <summary>
        /// Requests a device reset by sending the bare value true under group mode, param reset.
        /// Nothing is mirrored into ActiveRepo, and the send result is returned unchanged.
        /// </summary>
        public static bool RepoSave_device_mode_reset()
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "mode";
            command.param = "reset";
            // The value is the unquoted word true, the same lowercase form every boolean setter in
            // this class produces from bool.ToString().ToLower().
            command.value = "true";
            
            return ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);
        }

        /// <summary>
        /// Sends a one-character factory action, quoted like a name, so an action character x goes
        /// out as "x". ActiveRepo is not changed, and the method returns the send result.
        /// </summary>
        public static bool RepoSave_device_mode_factory(char action)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "mode";
            command.param = "factory";
            command.value = Helper_FormatOutgoingNameString(action.ToString());

            return ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);
        }

        /// <summary>
        /// Asks the device to store its current state into a preset slot. The caller's zero-based
        /// index is shifted up by one before sending. No range check is done here, and nothing is
        /// cached.
        /// </summary>
        public static bool RepoSave_device_preset_save(int presetIndex) // (Note: 0-5 are actually 1-6 in ALMA web interface).
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "preset";
            command.param = "save";
            // The slot number is sent unquoted as plain digits; for example presetIndex 3 produces
            // the value "4".
            command.value = (presetIndex + 1).ToString();

            return ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);
        }

        /// <summary>
        /// Mirror of the preset save method with param recall instead of save, using the same
        /// plus-one conversion of the index. ActiveRepo is not changed by this method.
        /// </summary>
        public static bool RepoSave_device_preset_recall(int presetIndex) // (Note: 0-5 are actually 1-6 in ALMA web interface).
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "preset";
            command.param = "recall";
            command.value = (presetIndex + 1).ToString();

            return ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);
        }

        /// <summary>
        /// Renames one preset. Unlike save and recall, the preset number is folded into the param
        /// name and the value carries the quoted name text.
        /// </summary>
        public static bool RepoSave_device_preset_nameX(int presetIndex, string name) // (Note: 0-5 are actually 1-6 in ALMA web interface).
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "preset";
            // Concatenating an int to a string appends its decimal digits, so presetIndex 2 yields
            // param name3 and presetIndex 0 yields name1.
            command.param = "name" + (presetIndex + 1);
            command.value = Helper_FormatOutgoingNameString(name);

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            // The cache write uses the zero-based index directly into device_preset.name. An index
            // outside that array throws IndexOutOfRangeException after the device has already
            // accepted the new name.
            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_preset.name[presetIndex] = name;
            }

            return b;
        }

        public static bool RepoSave_device_zoneXpresetY_save(int outputIndex, int presetIndex)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "zone" + (outputIndex + 1) + "preset";
            command.param = "save";
            command.value = (presetIndex + 1).ToString();

            return true;
        }

        public static bool RepoSave_device_zoneXpresetY_recall(int outputIndex, int presetIndex)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "zone" + (outputIndex + 1) + "preset";
            command.param = "recall";
            command.value = (presetIndex + 1).ToString();

            return true;
        }

        /// <summary>
        /// Logs in as a single user with one command under group security, param login. The value
        /// layout depends on which device format RepoManagement.ShallUseOldAlma selects, and only
        /// user slot 0 of the cached security data is updated.
        /// </summary>
        public static bool RepoSave_device_security_login(string username, string password)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "security";
            command.param = "login"; //Notice: No sub here

            // The format is chosen at call time, so the same login action can produce either wire
            // form depending on what RepoManagement reports for the connected device.
            if (RepoManagement.ShallUseOldAlma())
            {
                command.value = username + "," + password; //Notice: No encapsulation here...			
            }
            else
            {
                // Each part is quoted separately and the pair is bracketed; user u with password p
                // becomes ["u","p"], while the branch above would send u,p.
                command.value = "[" + Helper_FormatOutgoingNameString((username.ToString())) + "," + Helper_FormatOutgoingNameString((password.ToString())) + "]";
            }

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            // Name and password of user 0 are written together and only after the login command
            // succeeded, so a failed login leaves the previous cached credentials in place.
            if (b)
            {
                // Note, username and password fields are not only encapsulated here in UI - But also in datamodel.
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_security.user[0].name = username;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_security.user[0].password = password;
            }

            return b;
        }

        /// <summary>
        /// Sets the credentials of user1 and the security enable flag as three separate commands,
        /// sent in fixed order: name, password, enable. ActiveRepo is updated only when all three
        /// succeed.
        /// </summary>
        public static bool RepoSave_device_security(bool enable, string username, string password)
        {
            // Send username and password!
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "security";
            command.param = "user1";
            command.sub = "name";
            command.value = Helper_FormatOutgoingNameString((username.ToString()));

            // b_1 holds only the name result; the password and enable commands below are still
            // sent even when it is false.
            bool b_1 = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "security";
            command.param = "user1";
            command.sub = "password";
            command.value = Helper_FormatOutgoingNameString((password.ToString()));

            // The single & evaluates both sides, so the password command is always sent. b_2 is
            // true only when the name and password commands both returned true.
            bool b_2 = b_1 & ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            // Send enable state!
            command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "security";
            command.param = "enable";
            // bool.ToString gives True or False; ToLower turns that into the lowercase true or
            // false used by the other boolean setters.
            command.value = enable.ToString().ToLower();

            bool b_3 = b_2 & ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            // b_3 folds all three results, so results true, false, true give false and leave the
            // cache untouched. On success user 0 is also marked admin, a value this method never
            // sends to the device.
            if (b_3)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_security.enable = enable;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_security.user[0].name = username;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_security.user[0].password = password;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_security.user[0].admin = true;
            }

            return b_3;
        }

        /// <summary>
        /// Sends the front-panel display contrast as plain unquoted digits, with no range check,
        /// and stores the same int in device_frontpanel.display.contrast once the device accepts
        /// it.
        /// </summary>
        public static bool RepoSave_device_frontpanel_display_contrast(int contrast)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "frontpanel";
            command.param = "display";
            command.sub = "contrast";
            command.value = contrast.ToString();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_frontpanel.display.contrast = contrast;
            }

            return b;
        }

        /// <summary>
        /// Same shape as the contrast setter, using sub brightness. The int goes out unquoted and
        /// unclamped, and is mirrored into device_frontpanel.display.brightness only on success.
        /// </summary>
        public static bool RepoSave_device_frontpanel_display_brightness(int brightness)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "frontpanel";
            command.param = "display";
            command.sub = "brightness";
            command.value = brightness.ToString();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_frontpanel.display.brightness = brightness;
            }

            return b;
        }

        /// <summary>
        /// First of six front-panel enable switches sharing group frontpanel and param enable; only
        /// the sub and the cached field differ. This one uses sub inputvol and sends true or false
        /// in lowercase.
        /// </summary>
        public static bool RepoSave_device_frontpanel_enable_inputvol(bool inputvol)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "frontpanel";
            command.param = "enable";
            command.sub = "inputvol";
            command.value = inputvol.ToString().ToLower();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_frontpanel.enable.inputvol = inputvol;
            }

            return b;
        }

        /// <summary>
        /// Front-panel enable switch with sub outputvol. The lowercase flag is sent and then copied
        /// to device_frontpanel.enable.outputvol when the send returns true.
        /// </summary>
        public static bool RepoSave_device_frontpanel_enable_outputvol(bool outputvol)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "frontpanel";
            command.param = "enable";
            command.sub = "outputvol";
            command.value = outputvol.ToString().ToLower();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_frontpanel.enable.outputvol = outputvol;
            }

            return b;
        }

        /// <summary>
        /// Front-panel enable switch with sub recallpresets. A failed send leaves the cached flag
        /// unchanged, so the UI can re-read ActiveRepo to show the device's last accepted state.
        /// </summary>
        public static bool RepoSave_device_frontpanel_enable_recallpresets(bool recallpresets)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "frontpanel";
            command.param = "enable";
            command.sub = "recallpresets";
            command.value = recallpresets.ToString().ToLower();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_frontpanel.enable.recallpresets = recallpresets;                
            }

            return b;
        }

        /// <summary>
        /// Front-panel enable switch with sub audiosettings, following the same send-then-cache
        /// order as its siblings.
        /// </summary>
        public static bool RepoSave_device_frontpanel_enable_audiosettings(bool audiosettings)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "frontpanel";
            command.param = "enable";
            command.sub = "audiosettings";
            command.value = audiosettings.ToString().ToLower();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_frontpanel.enable.audiosettings = audiosettings;
            }

            return b;
        }

        /// <summary>
        /// Front-panel enable switch with sub systemsettings; the cached
        /// device_frontpanel.enable.systemsettings changes only after a successful send.
        /// </summary>
        public static bool RepoSave_device_frontpanel_enable_systemsettings(bool systemsettings)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "frontpanel";
            command.param = "enable";
            command.sub = "systemsettings";
            command.value = systemsettings.ToString().ToLower();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_frontpanel.enable.systemsettings = systemsettings;
            }

            return b;
        }

        /// <summary>
        /// Front-panel enable switch with sub display. It is separate from the display contrast and
        /// brightness setters, which use param display rather than param enable.
        /// </summary>
        public static bool RepoSave_device_frontpanel_enable_display(bool display)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "frontpanel";
            command.param = "enable";
            command.sub = "display";
            command.value = display.ToString().ToLower();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_frontpanel.enable.display = display;
            }

            return b;
        }

        public static bool RepoSave_device_connection_rs232_enable(bool enable)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "connection";
            command.param = "rs232";
            command.sub = "enable";
            command.value = enable.ToString().ToLower();

            bool b = true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs232.enable = enable;
            }

            return b;
        }

        public static bool RepoSave_device_connection_rs232_address(int address)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "connection";
            command.param = "rs232";
            command.sub = "address";
            command.value = address.ToString();

            bool b = true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs232.address = address;
            }

            return b;
        }

        public static bool RepoSave_device_connection_rs232_baudrate(int baudrate)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "connection";
            command.param = "rs232";
            command.sub = "baudrate";
            command.value = baudrate.ToString();

            ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            bool b = true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs232.baudrate = baudrate;
            }

            return b;
        }

        public static bool RepoSave_device_connection_rs232_databits(int databits)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "connection";
            command.param = "rs232";
            command.sub = "databits";
            command.value = databits.ToString();

            bool b = true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs232.databits = databits;
            }

            return b;
        }

        public static bool RepoSave_device_connection_rs232_stopbits(int stopbits)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "connection";
            command.param = "rs232";
            command.sub = "stopbits";
            command.value = stopbits.ToString();

            bool b = true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs232.stopbits = stopbits;
            }

            return b;
        }

        public static bool RepoSave_device_connection_rs232_parity(int parity)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "connection";
            command.param = "rs232";
            command.sub = "parity";
            command.value = parity.ToString();

            bool b = true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs232.parity = parity;
            }

            return b;
        }
        public static bool RepoSave_device_connection_rs485_address(int address)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "connection";
            command.param = "rs485";
            command.sub = "address";
            command.value = address.ToString();

            bool b = true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs485.address = address;
            }

            return b;
        }

        public static bool RepoSave_device_connection_rs485_baudrate(int baudrate)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "connection";
            command.param = "rs485";
            command.sub = "baudrate";
            command.value = baudrate.ToString();

            bool b = true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs485.baudrate = baudrate;
            }

            return b;
        }

        public static bool RepoSave_device_connection_rs485_databits(int databits)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "connection";
            command.param = "rs485";
            command.sub = "databits";
            command.value = databits.ToString();

            bool b = true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs485.databits = databits;
            }

            return b;
        }

        public static bool RepoSave_device_connection_rs485_stopbits(int stopbits)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "connection";
            command.param = "rs485";
            command.sub = "stopbits";
            command.value = stopbits.ToString();

            bool b = true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs485.stopbits = stopbits;
            }

            return b;
        }

        public static bool RepoSave_device_connection_rs485_parity(int parity)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "connection";
            command.param = "rs485";
            command.sub = "parity";
            command.value = parity.ToString();

            bool b = true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs485.parity = parity;
            }

            return b;
        }

        /// <summary>
        /// Sends the network host name quoted under group network, param name. The unquoted text is
        /// cached in device_network.name on success. A null name reaches the helper without a
        /// ToString call and goes out as an empty pair of quotes.
        /// </summary>
        public static bool RepoSave_device_network_name(string name)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "network";
            command.param = "name";
            command.value = Helper_FormatOutgoingNameString(name);

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.name = name;
            }

            return b;
        }

        /// <summary>
        /// Sends an IPv4-style address as a bracketed list of four numbers. The array must have at
        /// least four elements, or indexing throws IndexOutOfRangeException before anything is
        /// sent.
        /// </summary>
        public static bool RepoSave_device_network_ipaddr(int[] ipaddr)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "network";
            command.param = "ipaddr";
            // Only elements 0 to 3 are used; for example {1,2,3,4} becomes [1,2,3,4]. Any further
            // elements are ignored in the value but remain in the cached array.
            command.value = String.Format("[{0},{1},{2},{3}]", ipaddr[0].ToString(), ipaddr[1].ToString(), ipaddr[2].ToString(), ipaddr[3].ToString());

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            // The array reference itself is stored, not a copy, so later changes the caller makes
            // to the same array also change the cached ipaddr.
            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.ipaddr = ipaddr;
            }

            return b;
        }

        /// <summary>
        /// Same four-element bracket format as ipaddr, under param subnet. The caller's array is
        /// cached by reference after a successful send.
        /// </summary>
        public static bool RepoSave_device_network_subnet(int[] subnet)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "network";
            command.param = "subnet";
            command.value = String.Format("[{0},{1},{2},{3}]", subnet[0].ToString(), subnet[1].ToString(), subnet[2].ToString(), subnet[3].ToString());

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.subnet = subnet;
            }

            return b;
        }

        /// <summary>
        /// Same four-element bracket format as ipaddr and subnet, under param gateway. Fewer than
        /// four elements throws before sending.
        /// </summary>
        public static bool RepoSave_device_network_gateway(int[] gateway)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "network";
            command.param = "gateway";
            command.value = String.Format("[{0},{1},{2},{3}]", gateway[0].ToString(), gateway[1].ToString(),gateway[2].ToString(),gateway[3].ToString());

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.gateway = gateway;
            }

            return b;
        }

        /// <summary>
        /// Turns DHCP on or off with a lowercase true or false and caches the flag in
        /// device_network.dhcp on success.
        /// </summary>
        public static bool RepoSave_device_network_dhcp(bool dhcp)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "network";
            command.param = "dhcp";
            command.value = dhcp.ToString().ToLower();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.dhcp = dhcp;
            }

            return b;
        }

        /// <summary>
        /// Sets one of the NTP server entries. The zero-based index picks both the param suffix and
        /// the cache slot.
        /// </summary>
        public static bool RepoSave_device_network_ntpaddrX(int ntpaddrIndex, string ntpaddr)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "network";
            // ntpaddrIndex 0 becomes param ntpaddr1 and ntpaddrIndex 1 becomes ntpaddr2.
            command.param = "ntpaddr" + (ntpaddrIndex + 1);
            // The text is lowercased before quoting, so ABC goes out as "abc", while the cache
            // below keeps the caller's original casing.
            command.value = Helper_FormatOutgoingNameString(ntpaddr.ToString().ToLower());

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.ntpaddr[ntpaddrIndex] = ntpaddr;
            }

            return b;
        }

        /// <summary>
        /// Enables or disables the TCP server with a lowercase flag under param tcpserver, sub
        /// enable. The flag is cached in device_network.tcpserver.enable on success.
        /// </summary>
        public static bool RepoSave_device_network_tcpserver_enable(bool enable)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "network";
            command.param = "tcpserver";
            command.sub = "enable";
            command.value = enable.ToString().ToLower();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.tcpserver.enable = enable;
            }

            return b;
        }

        /// <summary>
        /// Sends the TCP server port as unquoted digits with no range check; the same int is cached
        /// in device_network.tcpserver.port when accepted.
        /// </summary>
        public static bool RepoSave_device_network_tcpserver_port(int portNumber)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "network";
            command.param = "tcpserver";
            command.sub = "port";
            command.value = portNumber.ToString();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.tcpserver.port = portNumber;
            }

            return b;
        }

        /// <summary>
        /// UDP counterpart of the TCP server enable setter, using param udpserver and caching into
        /// device_network.udpserver.enable.
        /// </summary>
        public static bool RepoSave_device_network_udpserver_enable(bool enable)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "network";
            command.param = "udpserver";
            command.sub = "enable";
            command.value = enable.ToString().ToLower();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.udpserver.enable = enable;
            }

            return b;
        }

        /// <summary>
        /// UDP counterpart of the TCP port setter; the port is sent as plain digits and mirrored
        /// into device_network.udpserver.port on success.
        /// </summary>
        public static bool RepoSave_device_network_udpserver_port(int portNumber)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "network";
            command.param = "udpserver";
            command.sub = "port";
            command.value = portNumber.ToString();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.udpserver.port = portNumber;
            }

            return b;
        }

        /// <summary>
        /// Sends the real-time clock mode as a quoted string under group rtc, param mode. The
        /// unquoted mode is cached in device_rtc.mode on success.
        /// </summary>
        public static bool RepoSave_device_rtc_mode(string mode)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "rtc";
            command.param = "mode";
            command.value = Helper_FormatOutgoingNameString(mode.ToString());

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.mode = mode;
            }

            return b;
        }

        /// <summary>
        /// Sends the time-zone offset as a float under param tz_offset and caches it unchanged in
        /// device_rtc.tz_offset when accepted.
        /// </summary>
        public static bool RepoSave_device_rtc_tz_offset(float timezone)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "rtc";
            command.param = "tz_offset";
            // The invariant culture forces a dot as decimal separator, so 5.5 goes out as 5.5 even
            // where the current culture would write 5,5. No fixed digit count is applied: 2 goes
            // out as 2 and -3.5 as -3.5.
            command.value = timezone.ToString(CultureInfo.InvariantCulture);

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.tz_offset = timezone;
            }

            return b;
        }

        /// <summary>
        /// Sends the time-zone region name quoted under param tz_region and caches the unquoted
        /// text in device_rtc.tz_region.
        /// </summary>
        public static bool RepoSave_device_rtc_tz_region(string region)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "rtc";
            command.param = "tz_region";
            command.value = Helper_FormatOutgoingNameString(region.ToString());

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.tz_region = region;
            }

            return b;
        }

        /// <summary>
        /// Sets only the year of the device date. Day, month and year are separate commands, so a
        /// full date needs three calls, and a failure partway leaves the cached date partly
        /// updated.
        /// </summary>
        public static bool RepoSave_device_rtc_date_year(int year)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "rtc";
            command.param = "date";
            command.sub = "year";
            // The device value is the year minus 2000, so a year of 2000 plus n is sent as n. The
            // cache below still stores the full year as given.
            command.value = (year-2000).ToString();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.date.year = year;
            }

            return b;
        }

        /// <summary>
        /// Sends the month as plain digits with no range check and caches it in
        /// device_rtc.date.month on success.
        /// </summary>
        public static bool RepoSave_device_rtc_date_month(int month)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "rtc";
            command.param = "date";
            command.sub = "month";
            command.value = month.ToString();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.date.month = month;
            }

            return b;
        }

        /// <summary>
        /// Sends the day of the month as plain digits and caches it in device_rtc.date.day. No
        /// check against the cached month or year is made here.
        /// </summary>
        public static bool RepoSave_device_rtc_date_day(int day)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "rtc";
            command.param = "date";
            command.sub = "day";
            command.value = day.ToString();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.date.day = day;
            }

            return b;
        }

        /// <summary>
        /// Sets the hour of the device clock. Like the date, the time is set one field per call,
        /// each with its own send and its own cache write.
        /// </summary>
        public static bool RepoSave_device_rtc_time_hour(int hour)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "rtc";
            command.param = "time";
            command.sub = "hour";
            command.value = hour.ToString();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.time.hour = hour;
            }

            return b;
        }

        /// <summary>
        /// Sends the minutes under param time, sub min, and mirrors them into device_rtc.time.min
        /// on success.
        /// </summary>
        public static bool RepoSave_device_rtc_time_min(int min)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "rtc";
            command.param = "time";
            command.sub = "min";
            command.value = min.ToString();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.time.min = min;
            }

            return b;
        }

        /// <summary>
        /// Sends the seconds under param time, sub sec, and mirrors them into device_rtc.time.sec
        /// on success.
        /// </summary>
        public static bool RepoSave_device_rtc_time_sec(int sec)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "rtc";
            command.param = "time";
            command.sub = "sec";
            command.value = sec.ToString();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.time.sec = sec;
            }

            return b;
        }

        /// <summary>
        /// Switches automatic daylight-saving updates with a lowercase flag under param dls_update,
        /// sub enable. The flag is cached in device_rtc.dls_update.enable.
        /// </summary>
        public static bool RepoSave_device_rtc_dls_update_enable(bool on)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "rtc";
            command.param = "dls_update";
            command.sub = "enable";
            command.value = on.ToString().ToLower();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.dls_update.enable = on;
            }

            return b;
        }

        /// <summary>
        /// Sets the daylight-saving state directly under param dls_on, with no sub. The flag is
        /// cached in device_rtc.dls_on after a successful send.
        /// </summary>
        public static bool RepoSave_device_rtc_dls_on(bool dls_on_state)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "rtc";
            command.param = "dls_on";
            command.value = dls_on_state.ToString().ToLower();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.dls_on = dls_on_state;
            }

            return b;
        }

        /// <summary>
        /// Sets the active-state configuration of one general-purpose input. The zero-based
        /// gpiIndex selects both the one-based param suffix and the slot in
        /// device_gpi.activeconfig.
        /// </summary>
        public static bool RepoSave_device_gpi_activeconfigX(int gpiIndex, string activeconfig)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "gpi";
            // gpiIndex 0 gives param activeconfig1. The value is quoted text, and a null
            // activeconfig throws at ToString before sending.
            command.param = "activeconfig" + (gpiIndex + 1).ToString();
            command.value = Helper_FormatOutgoingNameString(activeconfig.ToString());

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.activeconfig[gpiIndex] = activeconfig;
            }

            return b;
        }

        /// <summary>
        /// Inactive-state counterpart of the activeconfig setter. It uses param inactiveconfigN and
        /// the device_gpi.inactiveconfig slot at the same zero-based index.
        /// </summary>
        public static bool RepoSave_device_gpi_inactiveconfigX(int gpiIndex, string inactiveconfig)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "gpi";
            command.param = "inactiveconfig" + (gpiIndex + 1).ToString();
            command.value = Helper_FormatOutgoingNameString(inactiveconfig.ToString());

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.inactiveconfig[gpiIndex] = inactiveconfig;
            }

            return b;
        }

        /// <summary>
        /// Sets the active logic of one input as quoted text under param activelogicN and caches it
        /// in device_gpi.activeLogic at the zero-based index.
        /// </summary>
        public static bool RepoSave_device_gpi_activelogicX(int gpiIndex, string activelogic)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "gpi";
            command.param = "activelogic" + (gpiIndex + 1).ToString();
            command.value = Helper_FormatOutgoingNameString(activelogic.ToString());

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.activeLogic[gpiIndex] = activelogic;
            }

            return b;
        }

        /// <summary>
        /// Sets the action taken when an input becomes active, sent quoted as param activeactionN
        /// and mirrored into device_gpi.activeaction.
        /// </summary>
        public static bool RepoSave_device_gpi_activeactionX(int gpiIndex, string activeaction)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "gpi";
            command.param = "activeaction" + (gpiIndex + 1).ToString();
            command.value = Helper_FormatOutgoingNameString(activeaction.ToString());

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.activeaction[gpiIndex] = activeaction;
            }

            return b;
        }

        /// <summary>
        /// Sets the action taken when an input becomes inactive, sent quoted as param
        /// inactiveactionN and mirrored into device_gpi.inactiveaction.
        /// </summary>
        public static bool RepoSave_device_gpi_inactiveactionX(int gpiIndex, string inactiveaction)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "gpi";
            command.param = "inactiveaction" + (gpiIndex + 1).ToString();
            command.value = Helper_FormatOutgoingNameString(inactiveaction.ToString());

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.inactiveaction[gpiIndex] = inactiveaction;
            }

            return b;
        }

        /// <summary>
        /// Sets the display name of one input under param friendlynameN. The device gets the quoted
        /// text; the cache in device_gpi.friendlyName keeps it unquoted.
        /// </summary>
        public static bool RepoSave_device_gpi_friendlynameX(int gpiIndex, string name)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "gpi";
            command.param = "friendlyname" + (gpiIndex + 1).ToString();
            command.value = Helper_FormatOutgoingNameString(name.ToString());

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.friendlyName[gpiIndex] = name;
            }

            return b;
        }

        /// <summary>
        /// Sets the configuration string of one general-purpose output. gpoIndex 0 maps to param
        /// config1 and to slot 0 of device_gpo.config.
        /// </summary>
        public static bool RepoSave_device_gpo_configX(int gpoIndex, string config)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "gpo";
            command.param = "config" + (gpoIndex + 1).ToString();
            command.value = Helper_FormatOutgoingNameString(config.ToString());

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpo.config[gpoIndex] = config;
            }

            return b;
        }

        /// <summary>
        /// Sets the active logic of one output as quoted text under param activelogicN and mirrors
        /// it into device_gpo.activeLogic on success.
        /// </summary>
        public static bool RepoSave_device_gpo_activelogicX(int gpoIndex, string activeLogic)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "gpo";
            command.param = "activelogic" + (gpoIndex + 1).ToString();
            command.value = Helper_FormatOutgoingNameString(activeLogic.ToString());

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpo.activeLogic[gpoIndex] = activeLogic;
            }

            return b;
        }
        /// <summary>
        /// Sends the duration of one output as unquoted digits under param durationN. No range
        /// check is made, and the int is cached in device_gpo.duration.
        /// </summary>
        public static bool RepoSave_device_gpo_durationX(int gpoIndex, int duration)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "gpo";
            command.param = "duration" + (gpoIndex + 1).ToString();
            command.value = duration.ToString();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpo.duration[gpoIndex] = duration;
            }

            return b;
        }

        /// <summary>
        /// Output counterpart of the input friendly-name setter, using group gpo and caching in
        /// device_gpo.friendlyName.
        /// </summary>
        public static bool RepoSave_device_gpo_friendlynameX(int gpoIndex, string name)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "gpo";
            command.param = "friendlyname" + (gpoIndex + 1).ToString();
            command.value = Helper_FormatOutgoingNameString(name.ToString());

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpo.friendlyName[gpoIndex] = name;
            }

            return b;
        }


        /// <summary>
        /// Switches the scheduler on or off with a lowercase flag and caches it in
        /// device_scheduler.enable on success.
        /// </summary>
        public static bool RepoSave_device_scheduler_enable(bool value)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "scheduler";
            command.param = "enable";
            command.value = value.ToString().ToLower();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_scheduler.enable = value;
            }

            return b;
        }

        /// <summary>
        /// Sends the stoptask flag in lowercase under group scheduler and mirrors it into
        /// device_scheduler.stoptask.
        /// </summary>
        public static bool RepoSave_device_scheduler_stoptask(bool value)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "scheduler";
            command.param = "stoptask";
            command.value = value.ToString().ToLower();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_scheduler.stoptask = value;
            }

            return b;
        }

        /// <summary>
        /// Sets a day override file under param override, sub day, and caches the name in
        /// device_scheduler._override.day.
        /// </summary>
        public static bool RepoSave_device_scheduler_override_day(string filename)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "scheduler";
            command.param = "override";
            command.sub = "day";
            // The file name is sent exactly as given, without the quoting helper, unlike the
            // quoted text values elsewhere in this class.
            command.value = filename;

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_scheduler._override.day = filename;
            }

            return b;
        }

        /// <summary>
        /// Same as the day override but with sub all; the file name again goes out unquoted and is
        /// cached in device_scheduler._override.all.
        /// </summary>
        public static bool RepoSave_device_scheduler_override_all(string filename)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "scheduler";
            command.param = "override";
            command.sub = "all";
            command.value = filename;

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_scheduler._override.all = filename;
            }

            return b;
        }

        /// <summary>
        /// Sends the override remove flag as lowercase true or false and caches it in
        /// device_scheduler._override.remove once accepted.
        /// </summary>
        public static bool RepoSave_device_scheduler_override_remove(bool value)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "scheduler";
            command.param = "override";
            command.sub = "remove";
            command.value = value.ToString().ToLower();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_scheduler._override.remove = value;
            }

            return b;
        }

        /// <summary>
        /// Sets the scheduler day file with the file name sent unquoted, and mirrors it into
        /// device_scheduler.dayfile on success.
        /// </summary>
        public static bool RepoSave_device_scheduler_dayfile(string filename)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "scheduler";
            command.param = "dayfile";
            command.value = filename;

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_scheduler.dayfile = filename;
            }

            return b;
        }

        /// <summary>
        /// Sets the wall-panel task busy flag under group task, param wallpanel, sub busy, and
        /// caches it in device_task.wallpanel.busy.
        /// </summary>
        public static bool RepoSave_device_task_wallpanel_busy(bool value)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "task";
            command.param = "wallpanel";
            command.sub = "busy";
            command.value = value.ToString().ToLower();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_task.wallpanel.busy = value;
            }

            return b;
        }

        /// <summary>
        /// Sends the wall-panel cancel flag in lowercase and mirrors it into
        /// device_task.wallpanel.cancel when the send returns true.
        /// </summary>
        public static bool RepoSave_device_task_wallpanel_cancel(bool value)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "task";
            command.param = "wallpanel";
            command.sub = "cancel";
            command.value = value.ToString().ToLower();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_task.wallpanel.cancel = value;
            }

            return b;
        }

        /// <summary>
        /// Asks the wall-panel task to execute a file. Unlike the scheduler file setters, this name
        /// is quoted before sending; the unquoted name is cached in device_task.wallpanel.execute.
        /// </summary>
        public static bool RepoSave_device_task_wallpanel_execute(string filename)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "task";
            command.param = "wallpanel";
            command.sub = "execute";
            command.value = Helper_FormatOutgoingNameString(filename.ToString());

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_task.wallpanel.execute = filename;
            }

            return b;
        }

        /// <summary>
        /// Turns UDP logging on or off with a lowercase flag under group log, param udp, sub
        /// enable, and caches it in device_log.udp.enable.
        /// </summary>
        public static bool RepoSave_device_log_udp_enable(bool enable)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "log";
            command.param = "udp";
            command.sub = "enable";
            command.value = enable.ToString().ToLower();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.udp.enable = enable;
            }

            return b;
        }

        /// <summary>
        /// Sends the UDP log destination as a bracketed list of four numbers. Fewer than four
        /// elements throws before sending, and on success the array is cached by reference.
        /// </summary>
        public static bool RepoSave_device_log_udp_destination(int[] destination)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "log";
            command.param = "udp";
            command.sub = "destination";
            // The ints are formatted by String.Format itself, giving the same digits as the
            // explicit ToString calls in the network setters; {1,2,3,4} becomes [1,2,3,4].
            command.value = String.Format("[{0},{1},{2},{3}]", destination[0], destination[1], destination[2], destination[3]);
            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.udp.destination = destination;
            }

            return b;
        }

        /// <summary>
        /// Sends the UDP log port as plain digits, unchecked, and caches it in device_log.udp.port
        /// on success.
        /// </summary>
        public static bool RepoSave_device_log_udp_port(int port)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "log";
            command.param = "udp";
            command.sub = "port";
            command.value = port.ToString();
            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.udp.port = port;
            }

            return b;
        }

        /// <summary>
        /// Sends the UDP log format name quoted and keeps the unquoted text in
        /// device_log.udp.format after a successful send.
        /// </summary>
        public static bool RepoSave_device_log_udp_format(string format)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "log";
            command.param = "udp";
            command.sub = "format";
            command.value = Helper_FormatOutgoingNameString(format.ToString());
            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.udp.format = format;
            }

            return b;
        }

        /// <summary>
        /// Turns logging to the drive target on or off, using param rwd, sub enable, and caches the
        /// flag in device_log.rwd.enable.
        /// </summary>
        public static bool RepoSave_device_log_rwd_enable(bool enable)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "log";
            command.param = "rwd";
            command.sub = "enable";
            command.value = enable.ToString().ToLower();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.rwd.enable = enable;
            }

            return b;
        }

        /// <summary>
        /// Sends the written counter for the drive log. As a uint it cannot be negative, and
        /// ToString gives plain digits; the same value is cached in device_log.rwd.written.
        /// </summary>
        public static bool RepoSave_device_log_rwd_written(uint writtenNum)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "log";
            command.param = "rwd";
            command.sub = "written";
            command.value = writtenNum.ToString();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.rwd.written = writtenNum;
            }

            return b;
        }

        /// <summary>
        /// Sends the drive log size as an int in plain digits and mirrors it into
        /// device_log.rwd.size on success.
        /// </summary>
        public static bool RepoSave_device_log_rwd_size(int size)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "log";
            command.param = "rwd";
            command.sub = "size";
            command.value = size.ToString();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.rwd.size = size;
            }

            return b;
        }

        /// <summary>
        /// Sends the drive name for the log quoted under sub drive and caches the unquoted text in
        /// device_log.rwd.drive.
        /// </summary>
        public static bool RepoSave_device_log_rwd_drive(string drive)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "log";
            command.param = "rwd";
            command.sub = "drive";
            command.value = Helper_FormatOutgoingNameString(drive.ToString());

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.rwd.drive = drive;
            }

            return b;
        }

        /// <summary>
        /// Turns UART logging on or off with a lowercase flag and caches it in
        /// device_log.uart.enable.
        /// </summary>
        public static bool RepoSave_device_log_uart_enable(bool enable)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "log";
            command.param = "uart";
            command.sub = "enable";
            command.value = enable.ToString().ToLower();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.uart.enable = enable;
            }

            return b;
        }

        /// <summary>
        /// Selects the UART used for logging. The id is a string and goes through the quoting
        /// helper, so "2" goes out quoted rather than as a bare number; the cache keeps the raw
        /// string.
        /// </summary>
        public static bool RepoSave_device_log_uart_id(string uartnumber)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "device";
            command.group = "log";
            command.param = "uart";
            command.sub = "id";
            command.value = Helper_FormatOutgoingNameString(uartnumber.ToString());

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.uart.id = uartnumber;
            }

            return b;
        }

        /// <summary>
        /// Renames one input channel. These active-section setters address a channel by group name
        /// and cache into ActiveRepo.input_in at the same zero-based index.
        /// </summary>
        public static bool RepoSave_active_inX_name(int inputIndex, string name)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            // inputIndex 0 becomes group in1 and inputIndex 3 becomes in4; the section switches
            // from device to active for all channel settings from here on.
            command.group = "in" + (inputIndex + 1);
            command.param = "name";
            command.value = Helper_FormatOutgoingNameString(name);

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inputIndex].name = name;
            }

            return b;
        }

        /// <summary>
        /// Sends the input mode as quoted text under param mode and caches it in
        /// input_in[inputIndex].mode. The stereolink setter below also calls this method for inputs
        /// 0 and 1.
        /// </summary>
        public static bool RepoSave_active_inX_mode(int inputIndex, string mode)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "in" + (inputIndex + 1);
            command.param = "mode";
            command.value = Helper_FormatOutgoingNameString(mode);

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inputIndex].mode = mode;
            }

            return b;
        }

        /// <summary>
        /// Sends the input frequency as plain digits and mirrors it into input_in[inputIndex].freq
        /// on success.
        /// </summary>
        public static bool RepoSave_active_inX_freq(int inputIndex, int freq)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "in" + (inputIndex + 1);
            command.param = "freq";
            command.value = (freq).ToString();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inputIndex].freq = freq;
            }

            return b;
        }

        /// <summary>
        /// Sends the stereolink flag for the chosen input and then forces the mode of inputs 0 and
        /// 1 to "l" through RepoSave_active_inX_mode. Each of those mode calls updates its own
        /// cached mode on success.
        /// </summary>
        public static bool RepoSave_active_inX_stereolink(int inputIndex, bool stereolink)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "in" + (inputIndex + 1);
            command.param = "stereolink";

            // Only the ZONEMIX4 model sends the requested flag; every other model always sends "false".
            // The model still stores the requested flag once the set succeeds.
            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX4)
            {
                command.value = stereolink.ToString().ToLower();
            }
            else
            {
                command.value = "false"; //Notice: By determination of us co-founders, no other device has stereolink
            }

            // The single & operators make all three sends happen even if an earlier one fails. b
            // is true only if the stereolink command and both mode commands succeeded.
            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command)
                & RepoSave_active_inX_mode(0, "l") & RepoSave_active_inX_mode(1, "l");

            // The flag is cached on inputs 0 and 1 regardless of which inputIndex was passed in;
            // the requested flag is stored even when "false" was sent.
            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[0].stereolink = stereolink;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[1].stereolink = stereolink;
            }

            return b;
        }


        /// <summary>
        /// Sends the phantom flag for one input in lowercase and mirrors it into
        /// input_in[inputIndex].phantom when accepted.
        /// </summary>
        public static bool RepoSave_active_inX_phantom(int inputIndex, bool phantom)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "in" + (inputIndex + 1);
            command.param = "phantom";
            command.value = (phantom).ToString().ToLower();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inputIndex].phantom = phantom;
            }

            return b;
        }

        /// <summary>
        /// Sends the pad enable flag under param pad, sub enable, and caches it in
        /// input_in[inputIndex].pad.enable.
        /// </summary>
        public static bool RepoSave_active_inX_pad_enable(int inputIndex, bool flag)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "in" + (inputIndex + 1);
            command.param = "pad";
            command.sub = "enable";
            command.value = (flag).ToString().ToLower();

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inputIndex].pad.enable = flag;
            }

            return b;
        }

        /// <summary>
        /// Enables or disables one input filter. The ActiveRepo mapper entry for the input decides
        /// whether one value or a two-element pair is sent.
        /// </summary>
        public static bool RepoSave_active_inX_filterX_enable(int inputIndex, int filterIndex, bool flag)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "in" + (inputIndex + 1);
            command.param = "filter" + (filterIndex + 1);
            command.sub = "enable";
            // A mapper value of 1 sends the flag alone; any other value sends it twice in
            // brackets. For example inputIndex 1, filterIndex 0, flag true and mapper 2 give group
            // in2, param filter1, value [true,true].
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[inputIndex] == 1 ? (flag).ToString().ToLower() : "[" + (flag).ToString().ToLower() + "," + (flag).ToString().ToLower() + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            // Both cache slots 0 and 1 are written whichever form was sent, so the filter's enable
            // array must have at least two elements.
            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inputIndex].filter[filterIndex].enable[0] = flag;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inputIndex].filter[filterIndex].enable[1] = flag;
            }

            return b;
        }

        /// <summary>
        /// Sets the filter type for one input filter. The type is lowercased and quoted per
        /// element, so Peak becomes "peak" or ["peak","peak"] depending on the mapper.
        /// </summary>
        public static bool RepoSave_active_inX_filterX_type(int inputIndex, int filterIndex, string type)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "in" + (inputIndex + 1);
            command.param = "filter" + (filterIndex + 1);
            command.sub = "type";
            // Lowercasing happens only in the outgoing value; the cache below stores the caller's
            // original casing in both slots.
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[inputIndex] == 1 ? Helper_FormatOutgoingNameString(type.ToLower()) : "[" + Helper_FormatOutgoingNameString(type.ToLower()) + "," + Helper_FormatOutgoingNameString(type.ToLower()) + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inputIndex].filter[filterIndex].type[0] = type;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inputIndex].filter[filterIndex].type[1] = type;
            }

            return b;
        }

        /// <summary>
        /// Sends the filter frequency as plain digits, singly or as a pair by the input mapper, and
        /// caches it in both freq slots.
        /// </summary>
        public static bool RepoSave_active_inX_filterX_freq(int inputIndex, int filterIndex, int freq)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "in" + (inputIndex + 1);
            command.param = "filter" + (filterIndex + 1);
            command.sub = "freq";
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[inputIndex] == 1 ? freq.ToString() : "[" + freq.ToString() + "," + freq.ToString() + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inputIndex].filter[filterIndex].freq[0] = freq;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inputIndex].filter[filterIndex].freq[1] = freq;
            }

            return b;
        }

        /// <summary>
        /// Sends the filter gain with exactly one decimal, singly or as a pair, and caches the
        /// unrounded float in both gain slots.
        /// </summary>
        public static bool RepoSave_active_inX_filterX_gain(int inputIndex, int filterIndex, float gain)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "in" + (inputIndex + 1);
            command.param = "filter" + (filterIndex + 1);
            command.sub = "gain";
            // The format "0.0" rounds to one decimal with a dot separator, so 2.46 becomes 2.5 and
            // -3 becomes -3.0.
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[inputIndex] == 1 ? gain.ToString("0.0", CultureInfo.InvariantCulture) : "[" + gain.ToString("0.0", CultureInfo.InvariantCulture) + "," + gain.ToString("0.0", CultureInfo.InvariantCulture) + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inputIndex].filter[filterIndex].gain[0] = gain;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inputIndex].filter[filterIndex].gain[1] = gain;
            }

            return b;
        }

        /// <summary>
        /// Sends the filter Q with two decimals, singly or as a pair by the mapper, and caches the
        /// unrounded float.
        /// </summary>
        public static bool RepoSave_active_inX_filterX_q(int inputIndex, int filterIndex, float q)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "in" + (inputIndex + 1);
            command.param = "filter" + (filterIndex + 1);
            command.sub = "q";
            // The format "0.00" with the invariant culture turns 0.707 into 0.71 and 1 into 1.00.
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[inputIndex] == 1 ? q.ToString("0.00", CultureInfo.InvariantCulture) : "[" + q.ToString("0.00", CultureInfo.InvariantCulture) + "," + q.ToString("0.00", CultureInfo.InvariantCulture) + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inputIndex].filter[filterIndex].q[0] = q;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inputIndex].filter[filterIndex].q[1] = q;
            }

            return b;
        }

        /// <summary>
        /// Sets the filter family the same way the type is set: lowercased, quoted, single or
        /// paired by the mapper. The cache keeps the original casing.
        /// </summary>
        public static bool RepoSave_active_inX_filterX_family(int inputIndex, int filterIndex, string family)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "in" + (inputIndex + 1);
            command.param = "filter" + (filterIndex + 1);
            command.sub = "family";
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[inputIndex] == 1 ? Helper_FormatOutgoingNameString(family.ToLower()) : "[" + Helper_FormatOutgoingNameString(family.ToLower()) + "," + Helper_FormatOutgoingNameString(family.ToLower()) + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inputIndex].filter[filterIndex].family[0] = family;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inputIndex].filter[filterIndex].family[1] = family;
            }

            return b;
        }

        /// <summary>
        /// Sends the filter slope as plain digits, single or paired, and mirrors it into both slope
        /// slots on success.
        /// </summary>
        public static bool RepoSave_active_inX_filterX_slope(int inputIndex, int filterIndex, int slope)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "in" + (inputIndex + 1);
            command.param = "filter" + (filterIndex + 1);
            command.sub = "slope";
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.input_in[inputIndex] == 1 ? slope.ToString() : "[" + slope.ToString() + "," + slope.ToString() + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inputIndex].filter[filterIndex].slope[0] = slope;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inputIndex].filter[filterIndex].slope[1] = slope;
            }

            return b;
        }

        /// <summary>
        /// Mutes or unmutes one input's feed into one mix output. The two zero-based indexes select
        /// the mixout group and the mixer_mix cell.
        /// </summary>
        public static bool RepoSave_active_mixoutXinY_mute(int outputIndex, int inputIndex, bool mute)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            // outputIndex 0 with inputIndex 2 gives group mixout1in3. The mapper lookup below uses
            // mixoutXin at the same two indexes to choose single or paired values.
            command.group = "mixout" + (outputIndex + 1) + "in" + (inputIndex + 1);
            command.param = "mute";
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mixoutXin[outputIndex, inputIndex] == 1 ? (mute).ToString().ToLower() : "[" + (mute).ToString().ToLower() + "," + (mute).ToString().ToLower() + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[outputIndex, inputIndex].mute[0] = mute;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[outputIndex, inputIndex].mute[1] = mute;
            }

            return b;
        }

        /// <summary>
        /// Sets the level of one input in one mix output after clamping it to the cached limits for
        /// that cell. Only slot 0 of volmin and volmax is consulted.
        /// </summary>
        public static bool RepoSave_active_mixoutXinY_vol(int outputIndex, int inputIndex, float vol)
        {
            //Some sanity check to correct minimum ranges...
            if (vol < ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[outputIndex, inputIndex].volmin[0])
            {
                vol = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[outputIndex, inputIndex].volmin[0];
            }
            // The minimum check runs first, then the maximum. With volmin -60 and volmax 0, an
            // input of 3.2 becomes 0. If the cached minimum is above the maximum, the value ends
            // up at the maximum.
            if (vol > ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[outputIndex, inputIndex].volmax[0])
            {
                vol = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[outputIndex, inputIndex].volmax[0];
            }
            //------------------------------------

            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "mixout" + (outputIndex + 1) + "in" + (inputIndex + 1);
            command.param = "vol";
            // The clamped value is sent with one decimal, so -12.5 goes out as -12.5 or
            // [-12.5,-12.5]. Both cached vol slots receive the clamped, unrounded value.
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mixoutXin[outputIndex, inputIndex] == 1 ? vol.ToString("0.0", CultureInfo.InvariantCulture) : "[" + vol.ToString("0.0", CultureInfo.InvariantCulture) + "," + vol.ToString("0.0", CultureInfo.InvariantCulture) + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[outputIndex, inputIndex].vol[0] = vol;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[outputIndex, inputIndex].vol[1] = vol;
            }

            return b;
        }

        /// <summary>
        /// Sets the lower level limit of one mix cell. The value is first held to the range -96 to
        /// 12. On success it is cached in both volmin slots, and in offline mode the current level
        /// may be raised to match.
        /// </summary>
        public static bool RepoSave_active_mixoutXinY_volmin(int outputIndex, int inputIndex, float volmin)
        {
            //Lower limit, according to ALMA gui code
            if (volmin < -96.0f)
            {
                volmin = -96.0f;
            }

            //Upper limit, according to ALMA gui code
            if (volmin > 12.0f)
            {
                volmin = 12.0f;
            }

            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "mixout" + (outputIndex + 1) + "in" + (inputIndex + 1);
            command.param = "volmin";
            // After clamping, -100 is sent as -96.0 and 20 as 12.0; the mapper for the cell picks
            // the single or paired form.
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mixoutXin[outputIndex, inputIndex] == 1 ? volmin.ToString("0.0", CultureInfo.InvariantCulture) : "[" + volmin.ToString("0.0", CultureInfo.InvariantCulture) + "," + volmin.ToString("0.0", CultureInfo.InvariantCulture) + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[outputIndex, inputIndex].volmin[0] = volmin;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[outputIndex, inputIndex].volmin[1] = volmin;

                // Some sanity check. If in offline mode, in case the new volmin is higher than the currently
                // set vol value, the latter is also adjusted accordingly.
                if (((MainWindow)Application.Current.MainWindow).OfflineModeFlag &&
                    (((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[outputIndex, inputIndex].vol[0] <
                     ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[outputIndex, inputIndex].volmin[0]))
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[outputIndex, inputIndex].vol[0] =
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[outputIndex, inputIndex].volmin[0];
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[outputIndex, inputIndex].vol[1] =
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[outputIndex, inputIndex].volmin[1];

                    // Update MixerPanel
                    ((MainWindow)Application.Current.MainWindow).UpdateMixers();
                }
            }

            return b;
        }

        /// <summary>
        /// Upper-limit counterpart of the mix volmin setter: it clamps to -96..12, sends with one
        /// decimal and caches both slots. In offline mode it lowers the current level if it now
        /// exceeds the new maximum.
        /// </summary>
        public static bool RepoSave_active_mixoutXinY_volmax(int outputIndex, int inputIndex, float volmax)
        {
            // Lower limit, according to ALMA gui code
            if (volmax < -96.0f)
            {
                volmax = -96.0f;
            }
            //Upper limit, according to ALMA gui code
            if (volmax > 12.0f)
            {
                volmax = 12.0f;
            }

            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "mixout" + (outputIndex + 1) + "in" + (inputIndex + 1);
            command.param = "volmax";
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.mixoutXin[outputIndex, inputIndex] == 1 ? volmax.ToString("0.0", CultureInfo.InvariantCulture) : "[" + volmax.ToString("0.0", CultureInfo.InvariantCulture) + "," + volmax.ToString("0.0", CultureInfo.InvariantCulture) + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[outputIndex, inputIndex].volmax[0] = volmax;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[outputIndex, inputIndex].volmax[1] = volmax;

                // Some sanity check. If in offline mode, in case the new volmax is lower than the currently
                // set vol value, the latter is also adjusted accordingly.
                if (((MainWindow)Application.Current.MainWindow).OfflineModeFlag &&
                    (((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[outputIndex, inputIndex].vol[0] >
                     ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[outputIndex, inputIndex].volmax[0]))
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[outputIndex, inputIndex].vol[0] =
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[outputIndex, inputIndex].volmax[0];
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[outputIndex, inputIndex].vol[1] =
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[outputIndex, inputIndex].volmax[1];

                    // Update MixerPanel
                    ((MainWindow)Application.Current.MainWindow).UpdateMixers();
                }
            }

            return b;
        }

        /// <summary>
        /// Renames one output channel. outputIndex 0 becomes group out1, and the unquoted name is
        /// cached in output_out[outputIndex].name.
        /// </summary>
        public static bool RepoSave_active_outX_name(int outputIndex, string name)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "out" + (outputIndex + 1);
            command.param = "name";
            command.value = Helper_FormatOutgoingNameString(name);

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].name = name;
            }

            return b;
        }

        /// <summary>
        /// Sends the output mode quoted and, on success, rebuilds the mapper. Set the mode before
        /// the per-output setters below, since they read mapper.output_out to choose between single
        /// and paired values.
        /// </summary>
        public static bool RepoSave_active_outX_mode(int outputIndex, string mode)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "out" + (outputIndex + 1);
            command.param = "mode";
            command.value = Helper_FormatOutgoingNameString(mode);

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].mode = mode;

                // When the Output mode is changed, it's important to also update the internal
                // Active Repository mapper dictionary, since the code on this side (C#) does 
                // rely on it as part of the UI logic.
                // The mapper is normally updated on incoming SYSTATE net/ws notifications, 
                // but for this kind local changes it's more efficient to do it directly here, 
                // since it would be difficult to get RepoManagemente_Update to realize the change 
                // in a reliable way.
                RepoManagement.UpdateActiveRepositoryMapper();
            }

            return b;
        }

        /// <summary>
        /// Mutes one output. mapper.output_out at the same index picks the single or paired form,
        /// and both cached mute slots are updated on success.
        /// </summary>
        public static bool RepoSave_active_outX_mute(int outputIndex, bool mute)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "out" + (outputIndex + 1);
            command.param = "mute";
            // With a mapper value of 1 and mute true the value is true; with any other mapper
            // value it is [true,true].
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[outputIndex] == 1 ? mute.ToString().ToLower() : "[" + mute.ToString().ToLower() + "," + mute.ToString().ToLower() + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].mute[0] = mute;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].mute[1] = mute;
            }

            return b;
        }

        /// <summary>
        /// Sets the output polarity invert flag, single or paired by the output mapper, and caches
        /// it in both invert slots.
        /// </summary>
        public static bool RepoSave_active_outX_invert(int outputIndex, bool invert)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "out" + (outputIndex + 1);
            command.param = "invert";
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[outputIndex] == 1 ? invert.ToString().ToLower() : "[" + invert.ToString().ToLower() + "," + invert.ToString().ToLower() + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].invert[0] = invert;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].invert[1] = invert;
            }

            return b;
        }

        /// <summary>
        /// Sets one output's level after clamping it to the cached volmin[0] and volmax[0] of that
        /// output. The clamped value is then sent with one decimal and cached in both slots.
        /// </summary>
        public static bool RepoSave_active_outX_vol(int outputIndex, float vol)
        {
            // Some sanity check to correct min/max ranges...
            if (vol < ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].volmin[0])
            {
                vol = ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].volmin[0];
            }
            // The order is minimum first, then maximum. With limits -40 and 6, a request of -50
            // becomes -40 and 9 becomes 6.
            if (vol > ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].volmax[0])
            {
                vol = ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].volmax[0];
            }
            //---------------------------------------------

            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "out" + (outputIndex + 1);
            command.param = "vol";
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[outputIndex] == 1 ? vol.ToString("0.0", CultureInfo.InvariantCulture) : "[" + vol.ToString("0.0", CultureInfo.InvariantCulture) + "," + vol.ToString("0.0", CultureInfo.InvariantCulture) + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].vol[0] = vol;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].vol[1] = vol;
            }

            return b;
        }

        /// <summary>
        /// Sets an output's upper level limit, clamped to -96..12, for example 15 sent as 12.0. In
        /// offline mode a current level above the new maximum is pulled down and the output display
        /// is refreshed.
        /// </summary>
        public static bool RepoSave_active_outX_volmax(int outputIndex, float volmax)
        {
            //Lower limit, according to ALMA gui code
            if (volmax < -96.0f)
            {
                volmax = -96.0f;
            }
            // Upper limit, according to ALMA gui code
            if (volmax > 12.0f)
            {
                volmax = 12.0f;
            }

            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "out" + (outputIndex + 1);
            command.param = "volmax";
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[outputIndex] == 1 ? volmax.ToString("0.0", CultureInfo.InvariantCulture) : "[" + volmax.ToString("0.0", CultureInfo.InvariantCulture) + "," + volmax.ToString("0.0", CultureInfo.InvariantCulture) + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].volmax[0] = volmax;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].volmax[1] = volmax;

                // Some sanity check. If in offline mode, in case the new volmax is lower than the currently
                // set vol value, the latter is also adjusted accordingly.
                if (((MainWindow)Application.Current.MainWindow).OfflineModeFlag &&
                    (((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].vol[0] >
                     ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].volmax[0]))
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].vol[0] =
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].volmax[0];
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].vol[1] =
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].volmax[1];

                    // Update OutMeters
                    ((MainWindow)Application.Current.MainWindow).UpdateOutputs();
                }
            }

            return b;
        }

        /// <summary>
        /// Sets an output's lower level limit, clamped to -96..12. In offline mode a current level
        /// below the new minimum is raised to it and UpdateOutputs is called.
        /// </summary>
        public static bool RepoSave_active_outX_volmin(int outputIndex, float volmin)
        {
            // Lower limit, according to ALMA gui code
            if (volmin < -96.0f)
            {
                volmin = -96.0f;
            }

            // Upper limit, according to ALMA gui code
            if (volmin > 12.0f)
            {
                volmin = 12.0f;
            }

            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "out" + (outputIndex + 1);
            command.param = "volmin";
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[outputIndex] == 1 ? volmin.ToString("0.0", CultureInfo.InvariantCulture) : "[" + volmin.ToString("0.0", CultureInfo.InvariantCulture) + "," + volmin.ToString("0.0", CultureInfo.InvariantCulture) + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].volmin[0] = volmin;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].volmin[1] = volmin;

                // Some sanity check. If in offline mode, in case the new volmin is higher than the currently
                // set vol value, the latter is also adjusted accordingly.
                if (((MainWindow)Application.Current.MainWindow).OfflineModeFlag &&
                    (((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].vol[0] <
                     ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].volmin[0]))
                {
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].vol[0] =
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].volmin[0];
                    ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].vol[1] =
                        ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].volmin[1];

                    // Update OutMeters
                    ((MainWindow)Application.Current.MainWindow).UpdateOutputs();
                }
            }

            return b;
        }

        /// <summary>
        /// Output counterpart of the input filter enable setter. It uses group outN and
        /// mapper.output_out, and writes both cached enable slots on success.
        /// </summary>
        public static bool RepoSave_active_outX_filterX_enable(int outputIndex, int filterIndex, bool flag)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "out" + (outputIndex + 1);
            command.param = "filter" + (filterIndex + 1);
            command.sub = "enable";
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[outputIndex] == 1 ? flag.ToString().ToLower() : "[" + flag.ToString().ToLower() + "," + flag.ToString().ToLower() + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].filter[filterIndex].enable[0] = flag;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].filter[filterIndex].enable[1] = flag;
            }

            return b;
        }

        /// <summary>
        /// Sets the type of one output filter, lowercased and quoted per element, single or paired
        /// by the output mapper; the cache keeps the caller's casing.
        /// </summary>
        public static bool RepoSave_active_outX_filterX_type(int outputIndex, int filterIndex, string type)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "out" + (outputIndex + 1);
            command.param = "filter" + (filterIndex + 1);
            command.sub = "type";
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[outputIndex] == 1 ? Helper_FormatOutgoingNameString(type.ToLower()) : "[" + Helper_FormatOutgoingNameString(type.ToLower()) + "," + Helper_FormatOutgoingNameString(type.ToLower()) + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].filter[filterIndex].type[0] = type;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].filter[filterIndex].type[1] = type;
            }

            return b;
        }

        /// <summary>
        /// Sends an output filter frequency as plain digits, single or paired, and caches the int
        /// in both freq slots.
        /// </summary>
        public static bool RepoSave_active_outX_filterX_freq(int outputIndex, int filterIndex, int freq)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "out" + (outputIndex + 1);
            command.param = "filter" + (filterIndex + 1);
            command.sub = "freq";
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[outputIndex] == 1 ? freq.ToString() : "[" + freq.ToString() + "," + freq.ToString() + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].filter[filterIndex].freq[0] = freq;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].filter[filterIndex].freq[1] = freq;
            }

            return b;
        }

        /// <summary>
        /// Sends an output filter gain with one decimal in invariant format, for example 2.46 as
        /// 2.5, and caches the unrounded value in both slots.
        /// </summary>
        public static bool RepoSave_active_outX_filterX_gain(int outputIndex, int filterIndex, float gain)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "out" + (outputIndex + 1);
            command.param = "filter" + (filterIndex + 1);
            command.sub = "gain";
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[outputIndex] == 1 ? gain.ToString("0.0", CultureInfo.InvariantCulture) : "[" + gain.ToString("0.0", CultureInfo.InvariantCulture) + "," + gain.ToString("0.0", CultureInfo.InvariantCulture) + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].filter[filterIndex].gain[0] = gain;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].filter[filterIndex].gain[1] = gain;
            }

            return b;
        }

        /// <summary>
        /// Sends an output filter Q with two decimals, for example 0.707 as 0.71, single or paired
        /// by mapper.output_out.
        /// </summary>
        public static bool RepoSave_active_outX_filterX_q(int outputIndex, int filterIndex, float q)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "out" + (outputIndex + 1);
            command.param = "filter" + (filterIndex + 1);
            command.sub = "q";
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[outputIndex] == 1 ? q.ToString("0.00", CultureInfo.InvariantCulture) : "[" + q.ToString("0.00", CultureInfo.InvariantCulture) + "," + q.ToString("0.00", CultureInfo.InvariantCulture) + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].filter[filterIndex].q[0] = q;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].filter[filterIndex].q[1] = q;
            }

            return b;
        }

        /// <summary>
        /// Sets the family of one output filter as lowercased quoted text, single or paired, and
        /// mirrors the original text into both family slots.
        /// </summary>
        public static bool RepoSave_active_outX_filterX_family(int outputIndex, int filterIndex, string family)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "out" + (outputIndex + 1);
            command.param = "filter" + (filterIndex + 1);
            command.sub = "family";
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[outputIndex] == 1 ? Helper_FormatOutgoingNameString(family.ToLower()) : "[" + Helper_FormatOutgoingNameString(family.ToLower()) + "," + Helper_FormatOutgoingNameString(family.ToLower()) + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].filter[filterIndex].family[0] = family;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].filter[filterIndex].family[1] = family;
            }

            return b;
        }

        /// <summary>
        /// Sends an output filter slope as plain digits, single or paired, and caches it in both
        /// slope slots.
        /// </summary>
        public static bool RepoSave_active_outX_filterX_slope(int outputIndex, int filterIndex, int slope)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "out" + (outputIndex + 1);
            command.param = "filter" + (filterIndex + 1);
            command.sub = "slope";
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[outputIndex] == 1 ? slope.ToString() : "[" + slope.ToString() + "," + slope.ToString() + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].filter[filterIndex].slope[0] = slope;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].filter[filterIndex].slope[1] = slope;
            }

            return b;
        }

        /// <summary>
        /// Enables the compressor of one output, sending a lowercase flag singly or as a pair by
        /// the output mapper. Both cached compressor.enable slots are set on success.
        /// </summary>
        public static bool RepoSave_active_outX_compressor_enable(int outputIndex, bool flag)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "out" + (outputIndex + 1);
            command.param = "compressor";
            command.sub = "enable";
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[outputIndex] == 1 ? flag.ToString().ToLower() : "[" + flag.ToString().ToLower() + "," + flag.ToString().ToLower() + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].compressor.enable[0] = flag;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].compressor.enable[1] = flag;
            }

            return b;
        }

        /// <summary>
        /// Sends the compressor threshold with one decimal in invariant format and caches the float
        /// in both threshold slots.
        /// </summary>
        public static bool RepoSave_active_outX_compressor_threshold(int outputIndex, float threshold)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "out" + (outputIndex + 1);
            command.param = "compressor";
            command.sub = "threshold";
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[outputIndex] == 1 ? threshold.ToString("0.0", CultureInfo.InvariantCulture) : "[" + threshold.ToString("0.0", CultureInfo.InvariantCulture) + "," + threshold.ToString("0.0", CultureInfo.InvariantCulture) + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].compressor.threshold[0] = threshold;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].compressor.threshold[1] = threshold;
            }

            return b;
        }

        /// <summary>
        /// Sends the compressor makeup gain with one decimal, single or paired, and mirrors it into
        /// both makeup slots.
        /// </summary>
        public static bool RepoSave_active_outX_compressor_makeup(int outputIndex, float makeup)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "out" + (outputIndex + 1);
            command.param = "compressor";
            command.sub = "makeup";
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[outputIndex] == 1 ? makeup.ToString("0.0", CultureInfo.InvariantCulture) : "[" + makeup.ToString("0.0", CultureInfo.InvariantCulture) + "," + makeup.ToString("0.0", CultureInfo.InvariantCulture) + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].compressor.makeup[0] = makeup;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].compressor.makeup[1] = makeup;
            }

            return b;
        }

        /// <summary>
        /// Sends the compressor ratio with one decimal, so 4 goes out as 4.0, and caches the float
        /// in both ratio slots.
        /// </summary>
        public static bool RepoSave_active_outX_compressor_ratio(int outputIndex, float ratio)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "out" + (outputIndex + 1);
            command.param = "compressor";
            command.sub = "ratio";
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[outputIndex] == 1 ? ratio.ToString("0.0", CultureInfo.InvariantCulture) : "[" + ratio.ToString("0.0", CultureInfo.InvariantCulture) + "," + ratio.ToString("0.0", CultureInfo.InvariantCulture) + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].compressor.ratio[0] = ratio;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].compressor.ratio[1] = ratio;
            }

            return b;
        }

        /// <summary>
        /// Sends the compressor knee as an int in plain digits, single or paired by
        /// mapper.output_out, and caches it in both knee slots.
        /// </summary>
        public static bool RepoSave_active_outX_compressor_knee(int outputIndex, int knee)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "out" + (outputIndex + 1);
            command.param = "compressor";
            command.sub = "knee";
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[outputIndex] == 1 ? knee.ToString() : "[" + knee.ToString() + "," + knee.ToString() + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].compressor.knee[0] = knee;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].compressor.knee[1] = knee;
            }

            return b;
        }

        /// <summary>
        /// Sends the compressor attack as plain digits, single or paired, and writes both attack
        /// slots on success.
        /// </summary>
        public static bool RepoSave_active_outX_compressor_attack(int outputIndex, int attack)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "out" + (outputIndex + 1);
            command.param = "compressor";
            command.sub = "attack";
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[outputIndex] == 1 ? attack.ToString() : "[" + attack.ToString() + "," + attack.ToString() + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].compressor.attack[0] = attack;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].compressor.attack[1] = attack;
            }

            return b;
        }

        /// <summary>
        /// Sends the compressor hold as plain digits, single or paired, and writes both hold slots
        /// on success.
        /// </summary>
        public static bool RepoSave_active_outX_compressor_hold(int outputIndex, int hold)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "out" + (outputIndex + 1);
            command.param = "compressor";
            command.sub = "hold";
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[outputIndex] == 1 ? hold.ToString() : "[" + hold.ToString() + "," + hold.ToString() + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].compressor.hold[0] = hold;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].compressor.hold[1] = hold;
            }

            return b;
        }

        /// <summary>
        /// Sends the compressor release as plain digits. The value actually sent is the
        /// mapper-dependent one built on the second assignment.
        /// </summary>
        public static bool RepoSave_active_outX_compressor_release(int outputIndex, int release)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "out" + (outputIndex + 1);
            command.param = "compressor";
            command.sub = "release";
            command.value = release.ToString();
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[outputIndex] == 1 ? release.ToString() : "[" + release.ToString() + "," + release.ToString() + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].compressor.release[0] = release;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].compressor.release[1] = release;
            }

            return b;
        }

        /// <summary>
        /// Enables the delay of one output with a lowercase flag, single or paired, and caches it
        /// in both delay.enable slots.
        /// </summary>
        public static bool RepoSave_active_outX_delay_enable(int outputIndex, bool flag)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "out" + (outputIndex + 1);
            command.param = "delay";
            command.sub = "enable";
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[outputIndex] == 1 ? flag.ToString().ToLower() : "[" + flag.ToString().ToLower() + "," + flag.ToString().ToLower() + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].delay.enable[0] = flag;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].delay.enable[1] = flag;
            }

            return b;
        }

        /// <summary>
        /// Sets an output delay time after holding it to 0..150. The clamped int is sent with one
        /// decimal and cached in both time slots.
        /// </summary>
        public static bool RepoSave_active_outX_delay_time(int outputIndex, int time)
        {
            // Some sanity check to correct min/max ranges...
            if (time < 0)
            {
                time = 0;
            }
            // The minimum check runs before the maximum: -5 becomes 0 and 200 becomes 150.
            if (time > 150)
            {
                time = 150;
            }
            //-----------------------------------------------

            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "active";
            command.group = "out" + (outputIndex + 1);
            command.param = "delay";
            command.sub = "time";
            // An int formatted with "0.0" gains a trailing decimal, so 150 goes out as 150.0 or
            // [150.0,150.0].
            command.value = ((MainWindow)Application.Current.MainWindow).ActiveRepo.mapper.output_out[outputIndex] == 1 ? time.ToString("0.0", CultureInfo.InvariantCulture) : "[" + time.ToString("0.0", CultureInfo.InvariantCulture) + "," + time.ToString("0.0", CultureInfo.InvariantCulture) + "]";

            bool b = ((MainWindow)Application.Current.MainWindow).MainWindow_SendCommand_ProcessSet(command);

            if (b)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].delay.time[0] = time;
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].delay.time[1] = time;
            }

            return b;
        }

        public static bool RepoSave_external_pagerX_pcbid(int pagerIndex, int pcbid)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "external";
            command.group = "pager"+pagerIndex;
            command.param = "pcbid";
            command.value = pcbid.ToString();

            bool b = true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[pagerIndex].pcbid = pcbid;
            }

            return b;
        }

        public static bool RepoSave_external_pagerX_name(int pagerIndex, string name)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "external";
            command.group = "pager" + pagerIndex;
            command.param = "name";
            command.value = Helper_FormatOutgoingNameString(name.ToString());

            bool b = true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[pagerIndex].name = name;
            }

            return b;
        }

        public static bool RepoSave_external_pagerX_model(int pagerIndex, string model)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "external";
            command.group = "pager" + pagerIndex;
            command.param = "pager";
            command.value = Helper_FormatOutgoingNameString(model.ToString());

            bool b = true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[pagerIndex].model = model;
            }

            return b;
        }

        public static bool RepoSave_external_pagerX_rs485_address(int pagerIndex, int address)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "external";
            command.group = "pager" + pagerIndex;
            command.param = "rs485";
            command.sub = "address";
            command.value = address.ToString();

            bool b = true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[pagerIndex].rs485.address = address;
            }

            return b;
        }

        public static bool RepoSave_external_pagerX_rs485_baudrate(int pagerIndex, int baudrate)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "external";
            command.group = "pager" + pagerIndex;
            command.param = "rs485";
            command.sub = "baudrate";
            command.value = baudrate.ToString();

            bool b = true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[pagerIndex].rs485.baudrate = baudrate;
            }

            return b;
        }

        public static bool RepoSave_external_pagerX_rs485_databits(int pagerIndex, int databits)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "external";
            command.group = "pager" + pagerIndex;
            command.param = "rs485";
            command.sub = "databits";
            command.value = databits.ToString();

            bool b = true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[pagerIndex].rs485.databits = databits;
            }

            return b;
        }

        public static bool RepoSave_external_pagerX_rs485_stopbits(int pagerIndex, int stopbits)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "external";
            command.group = "pager" + pagerIndex;
            command.param = "rs485";
            command.sub = "stopbits";
            command.value = stopbits.ToString();

            bool b = true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[pagerIndex].rs485.stopbits = stopbits;
            }

            return b;
        }

        public static bool RepoSave_external_pagerX_rs485_parity(int pagerIndex, int parity)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "external";
            command.group = "pager" + pagerIndex;
            command.param = "rs485";
            command.sub = "parity";
            command.value = parity.ToString();

            bool b = true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[pagerIndex].rs485.parity = parity;
            }

            return b;
        }

        public static bool RepoSave_external_pagerX_status_paging(int pagerIndex, bool paging)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "external";
            command.group = "pager" + pagerIndex;
            command.param = "pcbid";
            command.sub = "paging";
            command.value = paging.ToString().ToLower();

            bool b = true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[pagerIndex].status.paging = paging;
            }

            return b;
        }


        public static bool RepoSave_external_pagerX_controlX(int pagerIndex, int controlIndex, string control)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "external";
            command.group = "pager" + pagerIndex;
            command.param = "control" + controlIndex;
            command.value = Helper_FormatOutgoingNameString(control.ToString());

            bool b = true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[pagerIndex].control[controlIndex] = control;
            }

            return b;
        }

        public static bool RepoSave_external_pagerX_controlfilenameX(int pagerIndex, int controlfilenameIndex, string controlfilename)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "external";
            command.group = "pager" + pagerIndex;
            command.param = "controlfilename" + controlfilenameIndex;
            command.value = Helper_FormatOutgoingNameString(controlfilename.ToString());

            bool b = true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[pagerIndex].controlfilename[controlfilenameIndex] = controlfilename;
            }

            return b;
        }

        public static bool RepoSave_external_remoteX_pcbid(int remoteIndex, int pcbid)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "external";
            command.group = "remote" + remoteIndex;
            command.param = "pcbid";
            command.value = pcbid.ToString();

            bool b = true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[remoteIndex].pcbid = pcbid;
            }

            return b;
        }

        public static bool RepoSave_external_remoteX_name(int remoteIndex, string name)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "external";
            command.group = "remote" + remoteIndex;
            command.param = "name";
            command.value = Helper_FormatOutgoingNameString(name.ToString());

            bool b =  true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[remoteIndex].name = name;
            }

            return b;
        }

        public static bool RepoSave_external_remoteX_rs485_address(int remoteIndex, int address)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "external";
            command.group = "remote" + remoteIndex;
            command.param = "rs485";
            command.sub = "address";
            command.value = address.ToString();

            bool b = true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[remoteIndex].rs485.address = address;
            }

            return b;
        }

        public static bool RepoSave_external_remoteX_rs485_baudrate(int remoteIndex, int baudrate)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "external";
            command.group = "remote" + remoteIndex;
            command.param = "rs485";
            command.sub = "baudrate";
            command.value = baudrate.ToString();

            bool b = true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[remoteIndex].rs485.baudrate = baudrate;
            }

            return b;
        }

        public static bool RepoSave_external_remoteX_rs485_databits(int remoteIndex, int databits)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "external";
            command.group = "remote" + remoteIndex;
            command.param = "rs485";
            command.sub = "databits";
            command.value = databits.ToString();

            bool b = true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[remoteIndex].rs485.databits = databits;
            }

            return b;
        }

        public static bool RepoSave_external_remoteX_rs485_stopbits(int remoteIndex, int stopbits)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "external";
            command.group = "remote" + remoteIndex;
            command.param = "rs485";
            command.sub = "stopbits";
            command.value = stopbits.ToString();

            bool b = true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[remoteIndex].rs485.stopbits = stopbits;
            }

            return b;
        }

        public static bool RepoSave_external_remoteX_rs485_parity(int remoteIndex, int parity)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "external";
            command.group = "remote" + remoteIndex;
            command.param = "rs485";
            command.sub = "parity";
            command.value = parity.ToString();

            bool b = true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[remoteIndex].rs485.parity = parity;
            }

            return b;
        }

        public static bool RepoSave_external_remoteX_controlX(int remoteIndex, int controlIndex, string control)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "external";
            command.group = "remote" + remoteIndex;
            command.param = "control" + controlIndex;
            command.value = Helper_FormatOutgoingNameString(control.ToString());

            bool b = true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[remoteIndex].control[controlIndex] = control;
            }

            return b;
        }

        public static bool RepoSave_external_remoteX_paramx(int remoteIndex, int controlIndex, List<int> paramx_list)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "external";
            command.group = "remote" + remoteIndex;
            command.param = "paramx" + controlIndex;

            bool b = true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[remoteIndex].paramx[controlIndex] = paramx_list;
            }

            return b;
        }

        public static bool RepoSave_external_remoteX_paramy(int remoteIndex, int controlIndex, List<int> paramy_list)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "external";
            command.group = "remote" + remoteIndex;
            command.param = "paramy" + controlIndex;

            bool b = true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[remoteIndex].paramy[controlIndex] = paramy_list;
            }

            return b;
        }

        public static bool RepoSave_external_remoteX_paramstring(int remoteIndex, int controlIndex, List<string> paramstring_list)
        {
            RepoConfig.CommandHandler command = new RepoConfig.CommandHandler();
            command.operation = "set";
            command.section = "external";
            command.group = "remote" + remoteIndex;
            command.param = "paramstring" + controlIndex;

            bool b = true;

            if (true)
            {
                ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[remoteIndex].paramstring[controlIndex] = paramstring_list;
            }

            return b;
        }

        /// <summary>
        /// Wraps text in double quotes and changes nothing else. Lobby becomes "Lobby", an empty
        /// string becomes a bare pair of quotes, and any quote characters inside the text are
        /// inserted unchanged.
        /// </summary>
        public static string Helper_FormatOutgoingNameString(string name)
        {
            // String.Format writes a null argument as empty text, so a null name yields a pair of
            // quotes. Many callers call ToString first, however, and throw on null before reaching
            // this point.
            return String.Format("\"{0}\"", name);
        }
    }
}
