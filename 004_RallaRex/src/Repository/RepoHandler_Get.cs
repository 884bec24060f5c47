/*
 * Reads single values out of the repository object that the WPF main window exposes as ActiveRepo,
 * with one static method per field. Every method takes Application.Current.MainWindow, casts it to
 * MainWindow, follows a fixed member path into ActiveRepo and returns what it finds. Nothing is
 * cached, so each call reads whichever repository is active at that moment. Indexed variants pass
 * their zero-based indices straight to the underlying arrays, lists or indexers. Value types come
 * back as copies, while arrays and lists come back as the same instances the repository holds.
 */
using System;
using System.Windows;

namespace RallaRex.Repository
{
    /// <summary>
    /// Has no fields, and every member is static, so there is no per-instance state. Two calls can
    /// read different repositories if ActiveRepo is replaced between them, because nothing here
    /// holds on to a repository reference.
    /// </summary>
    public class RepoHandler_Get
    {
        //RepoGet device
        public static String RepoGet_device_version_serial()
        {
            // This cast is the shared precondition for every method here. Application.Current must
            // be non-null, which holds inside a running WPF application. MainWindow must be set
            // and must be a MainWindow, otherwise the explicit cast throws InvalidCastException.
            // The MainWindow getter checks dispatcher access, so these calls belong on the thread
            // that owns the application. A null ActiveRepo or a null device_version ends in
            // NullReferenceException.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.serial;
        }

        public static Int32[] RepoGet_device_version_app()
        {
            // Arrays are reference types, so the caller receives the repository's own Int32 array.
            // Writing into an element changes the stored version data directly. Take a copy, for
            // example with Clone, if the values are to be edited locally.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.app;
        }

        public static Int32[] RepoGet_device_version_boot()
        {
            // Same rule as the app getter: the returned Int32 array is shared with the repository,
            // not copied.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.boot;
        }

        public static Int32[] RepoGet_device_version_dsp()
        {
            // Returns the stored Int32 array itself; its length is whatever the repository holds,
            // and no length is checked here.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.dsp;
        }

        public static Int32[] RepoGet_device_version_mac()
        {
            // device_version.mac is an Int32 array here, whereas RepoGet_device_network_mac
            // further down returns device_network.mac as a string array. The two fields have
            // different types.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.mac;
        }

        public static Int32[] RepoGet_device_version_json()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.json;
        }

        public static String RepoGet_device_version_model()
        {
            // Strings are immutable, so unlike the array getters above, a caller cannot change the
            // repository through the returned model string.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.model;
        }

        public static Int32 RepoGet_device_version_pcbrev(RepoConfig.PcbRevisionIndex pcbRevisionIndex)
        {
            // The enum value is cast to int and used directly as the array index. An enum member
            // whose underlying value is 2 reads pcbrev[2]. An enum value outside the array's
            // bounds fails at the indexer; no range check happens here.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_version.pcbrev[(int)pcbRevisionIndex];
        }


        public static String RepoGet_device_config_name()
        {
            // The device_config getters read scalar fields of device_config, which must be
            // non-null when any of them is called.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.name;
        }

        public static Int32 RepoGet_device_config_numinput()
        {
            // Int32 is a value type, so the count is copied out. Later changes to
            // device_config.numinput are not reflected in a value the caller already holds.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numinput;
        }

        public static Int32 RepoGet_device_config_numoutput()
        {
            // None of the count getters in this class is used here to check the index arguments of
            // the indexed getters further down. Callers must keep their indices within range
            // themselves.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numoutput;
        }

        public static Int32 RepoGet_device_config_numfilterin()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numfilterin;
        }

        public static Int32 RepoGet_device_config_numfilterout()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numfilterout;
        }

        public static Int32 RepoGet_device_config_numpreset()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numpreset;
        }

        public static Int32 RepoGet_device_config_numzonepreset()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numzonepreset;
        }

        public static Int32 RepoGet_device_config_numuser()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numuser;
        }

        public static Int32 RepoGet_device_config_numntpaddr()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numntpaddr;
        }

        public static Int32 RepoGet_device_config_numpcbrev()
        {
            // RepoGet_device_version_pcbrev does not consult this count; it indexes pcbrev purely
            // by the enum value it receives.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numpcbrev;
        }

        public static Int32 RepoGet_device_config_numcontrol()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numcontrol;
        }

        public static Int32 RepoGet_device_config_numgpi()
        {
            // numgpi and numgpo are plain reads. The GPI and GPO getters below take their index
            // without comparing it to these counts.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numgpi;
        }

        public static Int32 RepoGet_device_config_numgpo()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_config.numgpo;
        }

        public static bool RepoGet_device_mode_status_standby()
        {
            // The path runs through device_mode and then status. Either one being null ends in
            // NullReferenceException before standby is reached.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_mode.status.standby;
        }

        public static string RepoGet_device_preset_nameX(int presetIndex)
        {
            // presetIndex is zero-based and is passed unchanged to device_preset.name. The first
            // preset name is read with 0.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_preset.name[presetIndex];
        }

        public static bool RepoGet_device_security_enable()
        {
            // Returns a bool copy of device_security.enable.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_security.enable;
        }

        public static string RepoGet_device_security_user1_name()
        {
            // The "user1" in the method name maps to element 0 of device_security.user; the index
            // is fixed and cannot be chosen by the caller.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_security.user[0].name;
        }

        public static string RepoGet_device_security_user1_password()
        {
            // Returns the password string exactly as it is stored in element 0 of
            // device_security.user. Nothing is transformed or checked on the way out.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_security.user[0].password;
        }

        public static int RepoGet_device_frontpanel_display_contrast()
        {
            // contrast and brightness are read as ints from device_frontpanel.display. No range is
            // applied here.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_frontpanel.display.contrast;
        }

        public static int RepoGet_device_frontpanel_display_brightness()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_frontpanel.display.brightness;
        }

        public static bool RepoGet_device_frontpanel_enable_inputvol()
        {
            // The enable flags all sit under device_frontpanel.enable, so a null device_frontpanel
            // or a null enable object breaks all six of these getters alike.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_frontpanel.enable.inputvol;
        }

        public static bool RepoGet_device_frontpanel_enable_outputvol()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_frontpanel.enable.outputvol;
        }

        public static bool RepoGet_device_frontpanel_enable_recallpresets()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_frontpanel.enable.recallpresets;
        }

        public static bool RepoGet_device_frontpanel_enable_audiosettings()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_frontpanel.enable.audiosettings;
        }

        public static bool RepoGet_device_frontpanel_enable_systemsettings()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_frontpanel.enable.systemsettings;
        }

        public static bool RepoGet_device_frontpanel_enable_display()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_frontpanel.enable.display;
        }

        public static bool RepoGet_device_connection_rs232_enable()
        {
            // The rs232 getters read device_connection.rs232. Each scalar is copied at the moment
            // of the call.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs232.enable;
        }

        public static int RepoGet_device_connection_rs232_address()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs232.address;
        }

        public static int RepoGet_device_connection_rs232_baudrate()
        {
            // baudrate is returned as the stored int, with no validation against any list of
            // allowed rates.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs232.baudrate;
        }

        public static int RepoGet_device_connection_rs232_databits()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs232.databits;
        }

        public static int RepoGet_device_connection_rs232_stopbits()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs232.stopbits;
        }

        public static int RepoGet_device_connection_rs232_parity()
        {
            // parity is returned as the raw stored int. Whatever numbering it uses is defined
            // where the repository is filled.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs232.parity;
        }

        public static int RepoGet_device_connection_rs485_address()
        {
            // The rs485 group mirrors rs232 for address, baudrate, databits, stopbits and parity.
            // Unlike rs232, no enable getter for rs485 exists in this class.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs485.address;
        }

        public static int RepoGet_device_connection_rs485_baudrate()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs485.baudrate;
        }

        public static int RepoGet_device_connection_rs485_databits()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs485.databits;
        }

        public static int RepoGet_device_connection_rs485_stopbits()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs485.stopbits;
        }

        public static int RepoGet_device_connection_rs485_parity()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_connection.rs485.parity;
        }

        public static string RepoGet_device_network_name()
        {
            // Returns device_network.name as stored. The string can be null if the repository
            // never set it.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.name;
        }

        public static string[] RepoGet_device_network_mac()
        {
            // Returns the stored string array by reference, so element writes by the caller land
            // in device_network.mac.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.mac;
        }

        public static int[] RepoGet_device_network_ipaddr()
        {
            // The int array is shared with the repository. Its element order and length are
            // exactly as stored, and none of the address getters builds a dotted string.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.ipaddr;
        }

        public static int[] RepoGet_device_network_subnet()
        {
            // Same sharing rule as ipaddr: the caller gets device_network.subnet itself, not a
            // copy.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.subnet;
        }

        public static int[] RepoGet_device_network_gateway()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.gateway;
        }

        public static bool RepoGet_device_network_dhcp()
        {
            // Returns a bool copy of the dhcp flag at call time.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.dhcp;
        }

        public static string RepoGet_device_network_ntpaddrX(int ntpaddrIndex)
        {
            // ntpaddrIndex is zero-based and goes straight to device_network.ntpaddr, so a caller
            // wanting the first NTP address passes 0.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.ntpaddr[ntpaddrIndex];
        }

        public static bool RepoGet_device_network_status_link()
        {
            // link and connect are separate fields under device_network.status. Reading both takes
            // two calls, and each call resolves ActiveRepo again.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.status.link;
        }

        public static bool RepoGet_device_network_status_connect()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.status.connect;
        }

        public static bool RepoGet_device_network_tcpserver_enable()
        {
            // tcpserver and udpserver each carry their own enable flag and port. The port is
            // returned as an int, with no range applied.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.tcpserver.enable;
        }

        public static int RepoGet_device_network_tcpserver_port()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.tcpserver.port;
        }

        public static bool RepoGet_device_network_udpserver_enable()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.udpserver.enable;
        }

        public static int RepoGet_device_network_udpserver_port()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_network.udpserver.port;
        }

        public static string RepoGet_device_rtc_lastupdated()
        {
            // lastupdated is returned as a raw string. It is not parsed into a date here.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.lastupdated;
        }

        public static string RepoGet_device_rtc_mode()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.mode;
        }

        public static float RepoGet_device_rtc_tz_offset()
        {
            // tz_offset is a float, so fractional offsets survive unchanged. The value is returned
            // without rounding.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.tz_offset;
        }

        public static string RepoGet_device_rtc_tz_region()
        {
            // Returns tz_region as stored under device_rtc.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.tz_region;
        }

        public static int RepoGet_device_rtc_date_year()
        {
            // The date and time parts are read one field per call. A caller assembling a full
            // timestamp from year, month, day, hour, min and sec can mix values from two states if
            // device_rtc or ActiveRepo changes between the calls.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.date.year;
        }

        public static int RepoGet_device_rtc_date_month()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.date.month;
        }

        public static int RepoGet_device_rtc_date_day()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.date.day;
        }

        public static int RepoGet_device_rtc_time_hour()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.time.hour;
        }

        public static int RepoGet_device_rtc_time_min()
        {
            // The field is named min. Together with hour and sec it lives under device_rtc.time.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.time.min;
        }

        public static int RepoGet_device_rtc_time_sec()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.time.sec;
        }

        public static bool RepoGet_device_rtc_dls_update_enable()
        {
            // dls_update.enable and dls_on are separate fields. The first sits one level deeper,
            // under dls_update, while dls_on sits directly under device_rtc.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.dls_update.enable;
        }

        public static bool RepoGet_device_rtc_dls_on()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_rtc.dls_on;
        }

        public static string RepoGet_device_gpi_activeconfigX(int index)
        {
            // Each GPI getter indexes a separate per-field collection under device_gpi with the
            // same zero-based index. One GPI's data is therefore spread across several collections
            // that must stay the same length.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.activeconfig[index];
        }

        public static string RepoGet_device_gpi_inactiveconfigX(int index)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.inactiveconfig[index];
        }

        public static string RepoGet_device_gpi_activelogicX(int index)
        {
            // The method name is all lower case, while the field it reads is activeLogic in camel
            // case. Search for the field by that spelling.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.activeLogic[index];
        }

        public static string RepoGet_device_gpi_activeactionX(int index)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.activeaction[index];
        }

        public static string RepoGet_device_gpi_inactiveactionX(int index)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.inactiveaction[index];
        }

        public static string RepoGet_device_gpi_friendlynameX(int index)
        {
            // Reads friendlyName, again spelled in camel case, unlike the lower-case method name.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.friendlyName[index];
        }

        public static bool RepoGet_device_gpi_stateX_active(int index)
        {
            // Here the index selects an element of device_gpi.state, and then its active member is
            // read. A null element would throw NullReferenceException.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpi.state[index].active;
        }

        public static string RepoGet_device_gpo_configX(int index)
        {
            // The GPO getters follow the GPI pattern: one zero-based index into parallel
            // collections under device_gpo.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpo.config[index];
        }

        public static string RepoGet_device_gpo_activelogicX(int index)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpo.activeLogic[index];
        }

        public static int RepoGet_device_gpo_durationX(int index)
        {
            // duration is read as an int from device_gpo.duration at the given index. No unit
            // conversion is done here.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpo.duration[index];
        }

        public static string RepoGet_device_gpo_friendlynameX(int index)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpo.friendlyName[index];
        }

        public static bool RepoGet_device_gpo_stateX_active(int index)
        {
            // state[index] carries both active and overload. Reading both takes two calls, which
            // may see different states if the repository changes in between.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpo.state[index].active;
        }

        public static bool RepoGet_device_gpo_stateX_overload(int index)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_gpo.state[index].overload;
        }

        public static bool RepoGet_device_scheduler_enable()
        {
            // The scheduler flags enable and stoptask are copied out as bools.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_scheduler.enable;
        }

        public static bool RepoGet_device_scheduler_stoptask()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_scheduler.stoptask;
        }

        public static string RepoGet_device_scheduler_override_day()
        {
            // Reads through the member _override, which has a leading underscore, rather than
            // through a member called override.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_scheduler._override.day;
        }

        public static string RepoGet_device_scheduler_override_all()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_scheduler._override.all;
        }

        public static string RepoGet_device_scheduler_dayfile()
        {
            // dayfile is returned as the stored string, with no file access involved.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_scheduler.dayfile;
        }

        public static bool RepoGet_device_task_wallpanel_busy()
        {
            // busy, cancel and execute are read from device_task.wallpanel. execute is a string,
            // while the other two are bools.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_task.wallpanel.busy;
        }

        public static bool RepoGet_device_task_wallpanel_cancel()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_task.wallpanel.cancel;
        }

        public static string RepoGet_device_task_wallpanel_execute()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_task.wallpanel.execute;
        }

        public static bool[] RepoGet_device_priority_system_status_triggered()
        {
            // Returns the bool array held in device_priority.system.status by reference; element
            // writes change the repository.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.system.status.triggered;
        }

        public static bool[] RepoGet_device_priority_system_status_activated()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.system.status.activated;
        }

        public static bool[] RepoGet_device_priority_outX_status_triggered(int zoneIndex)
        {
            // zoneIndex selects an element of device_priority.outX, and that element's
            // status.triggered array is returned by reference.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[zoneIndex].status.triggered;
        }

        public static bool[] RepoGet_device_priority_outX_status_activated(int zoneIndex)
        {
            // Same path as the triggered getter, but it returns status.activated. Both arrays
            // belong to the same outX element.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_priority.outX[zoneIndex].status.activated;
        }

        public static bool RepoGet_device_log_udp_enable()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.udp.enable;
        }

        public static int[] RepoGet_device_log_udp_destination()
        {
            // The destination int array is returned by reference, like the network address
            // getters.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.udp.destination;
        }

        public static int RepoGet_device_log_udp_port()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.udp.port;
        }

        public static string RepoGet_device_log_udp_format()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.udp.format;
        }

        public static bool RepoGet_device_log_rwd_enable()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.rwd.enable;
        }

        public static uint RepoGet_device_log_rwd_written()
        {
            // written is a uint, so it is returned without any sign conversion. The related size
            // getter returns a plain int.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.rwd.written;
        }

        public static int RepoGet_device_log_rwd_size()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.rwd.size;
        }

        public static string RepoGet_device_log_rwd_drive()
        {
            // drive is returned as a raw string from device_log.rwd.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.rwd.drive;
        }

        public static bool RepoGet_device_log_uart_enable()
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.uart.enable;
        }

        public static string RepoGet_device_log_uart_id()
        {
            // id is read from device_log.uart as a string. The uart group has only enable and id
            // getters here.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.device_log.uart.id;
        }


        //RepoGet active
        public static string RepoGet_active_inX_name(int inputIndex)
        {
            // The active getters index input_in, output_out and mixer_mix on ActiveRepo itself
            // rather than on a device_ sub-object. inputIndex is zero-based and is passed
            // unchanged.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inputIndex].name;
        }

        public static string RepoGet_active_inX_mode(int inputIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inputIndex].mode;
        }

        public static int RepoGet_active_inX_freq(int inputIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inputIndex].freq;
        }

        public static bool RepoGet_active_inX_stereolink(int inputIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inputIndex].stereolink;
        }

        public static bool RepoGet_active_inX_phantom(int inputIndex)
        {
            // phantom and stereolink are direct bool fields of the input. pad.enable sits one
            // level deeper, under pad.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inputIndex].phantom;
        }

        public static bool RepoGet_active_inX_pad_enable(int inputIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inputIndex].pad.enable;
        }

        public static string RepoGet_active_inX_filterX_type(int inputIndex, int filterIndex)
        {
            // Each filter parameter is an array, and the filter getters read only element 0. For
            // inputIndex 1 and filterIndex 2, this reads input_in[1].filter[2].type[0].
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inputIndex].filter[filterIndex].type[0];
        }

        public static bool RepoGet_active_inX_filterX_enable(int inputIndex, int filterIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inputIndex].filter[filterIndex].enable[0];
        }

        public static int RepoGet_active_inX_filterX_freq(int inputIndex, int filterIndex)
        {
            // freq is an int array, and gain and q are float arrays. Each getter still returns
            // just element 0 of its array.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inputIndex].filter[filterIndex].freq[0];
        }

        public static float RepoGet_active_inX_filterX_gain(int inputIndex, int filterIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inputIndex].filter[filterIndex].gain[0];
        }

        public static float RepoGet_active_inX_filterX_q(int inputIndex, int filterIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inputIndex].filter[filterIndex].q[0];
        }

        public static string RepoGet_active_inX_filterX_family(int inputIndex, int filterIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inputIndex].filter[filterIndex].family[0];
        }

        public static int RepoGet_active_inX_filterX_slope(int inputIndex, int filterIndex)
        {
            // slope is read as element 0 of an int array, in the same way as freq.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.input_in[inputIndex].filter[filterIndex].slope[0];
        }


        public static bool RepoGet_active_mixoutXinY_mute(int outputIndex, int inputIndex)
        {
            // mixer_mix is a two-dimensional array indexed output first, then input.
            // RepoGet_active_mixoutXinY_mute(1, 3) reads mixer_mix[1, 3].mute[0].
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[outputIndex, inputIndex].mute[0];
        }

        public static float RepoGet_active_mixoutXinY_vol(int outputIndex, int inputIndex)
        {
            // The mixer's vol, volmin and volmax are separate float arrays. Each getter returns
            // element 0 of its own array, with no clamping of vol between the other two.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[outputIndex, inputIndex].vol[0];
        }

        public static float RepoGet_active_mixoutXinY_volmin(int outputIndex, int inputIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[outputIndex, inputIndex].volmin[0];
        }

        public static float RepoGet_active_mixoutXinY_volmax(int outputIndex, int inputIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.mixer_mix[outputIndex, inputIndex].volmax[0];
        }


        public static string RepoGet_active_outX_name(int outputIndex)
        {
            // name and mode are plain strings on output_out[outputIndex]. The remaining output
            // parameters are arrays read at element 0.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].name;
        }

        public static string RepoGet_active_outX_mode(int outputIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].mode;
        }

        public static bool RepoGet_active_outX_mute(int outputIndex)
        {
            // mute and invert are bool arrays. Only element 0 is returned.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].mute[0];
        }

        public static bool RepoGet_active_outX_invert(int outputIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].invert[0];
        }

        public static float RepoGet_active_outX_vol(int outputIndex)
        {
            // vol is read independently of volmin and volmax. This getter does not compare the
            // three values.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].vol[0];
        }

        public static float RepoGet_active_outX_volmax(int outputIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].volmax[0];
        }

        public static float RepoGet_active_outX_volmin(int outputIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].volmin[0];
        }

        public static string RepoGet_active_outX_filterX_type(int outputIndex, int filterIndex)
        {
            // The output filter getters mirror the input ones, reading
            // output_out[outputIndex].filter[filterIndex] with element 0 of each parameter array.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].filter[filterIndex].type[0];
        }

        public static bool RepoGet_active_outX_filterX_enable(int outputIndex, int filterIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].filter[filterIndex].enable[0];
        }

        public static int RepoGet_active_outX_filterX_freq(int outputIndex, int filterIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].filter[filterIndex].freq[0];
        }

        public static float RepoGet_active_outX_filterX_gain(int outputIndex, int filterIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].filter[filterIndex].gain[0];
        }

        public static float RepoGet_active_outX_filterX_q(int outputIndex, int filterIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].filter[filterIndex].q[0];
        }

        public static string RepoGet_active_outX_filterX_family(int outputIndex, int filterIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].filter[filterIndex].family[0];
        }

        public static int RepoGet_active_outX_filterX_slope(int outputIndex, int filterIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].filter[filterIndex].slope[0];
        }

        public static bool RepoGet_active_outX_compressor_enable(int outputIndex)
        {
            // Every compressor parameter is an array under output_out[outputIndex].compressor, and
            // only element 0 is read.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].compressor.enable[0];
        }

        public static float RepoGet_active_outX_compressor_threshold(int outputIndex)
        {
            // threshold, makeup and ratio are float arrays. knee, attack, hold and release below
            // are int arrays, so their types differ even though they are read the same way.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].compressor.threshold[0];
        }

        public static float RepoGet_active_outX_compressor_makeup(int outputIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].compressor.makeup[0];
        }

        public static float RepoGet_active_outX_compressor_ratio(int outputIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].compressor.ratio[0];
        }

        public static int RepoGet_active_outX_compressor_knee(int outputIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].compressor.knee[0];
        }

        public static int RepoGet_active_outX_compressor_attack(int outputIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].compressor.attack[0];
        }

        public static int RepoGet_active_outX_compressor_hold(int outputIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].compressor.hold[0];
        }

        public static int RepoGet_active_outX_compressor_release(int outputIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].compressor.release[0];
        }

        public static bool RepoGet_active_outX_delay_enable(int outputIndex)
        {
            // delay.enable and delay.time are read separately, and time is returned whether or not
            // enable is set.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].delay.enable[0];
        }

        public static float RepoGet_active_outX_delay_time(int outputIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.output_out[outputIndex].delay.time[0];
        }

        //RepoGet external
        public static int RepoGet_external_pagerX_pcbid(int pagerIndex)
        {
            // The external getters read ActiveRepo.external. pagerIndex is zero-based and selects
            // an element of external.pager.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[pagerIndex].pcbid;
        }

        public static string RepoGet_external_pagerX_name(int pagerIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[pagerIndex].name;
        }

        public static string RepoGet_external_pagerX_model(int pagerIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[pagerIndex].model;
        }

        public static string RepoGet_external_pagerX_serial(int pagerIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[pagerIndex].serial;
        }

        public static string RepoGet_external_pagerX_app(int pagerIndex)
        {
            // app and boot for a pager are strings, whereas device_version.app and boot are Int32
            // arrays.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[pagerIndex].app;
        }

        public static string RepoGet_external_pagerX_boot(int pagerIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[pagerIndex].boot;
        }

        public static int RepoGet_external_pagerX_rs485_address(int pagerIndex)
        {
            // Each pager has its own rs485 block, independent of device_connection.rs485.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[pagerIndex].rs485.address;
        }

        public static int RepoGet_external_pagerX_rs485_baudrate(int pagerIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[pagerIndex].rs485.baudrate;
        }

        public static int RepoGet_external_pagerX_rs485_databits(int pagerIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[pagerIndex].rs485.databits;
        }

        public static int RepoGet_external_pagerX_rs485_stopbits(int pagerIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[pagerIndex].rs485.stopbits;
        }

        public static int RepoGet_external_pagerX_rs485_parity(int pagerIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[pagerIndex].rs485.parity;
        }

        public static bool RepoGet_external_pagerX_status_paging(int pagerIndex)
        {
            // status.paging is copied out as a bool for the chosen pager.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[pagerIndex].status.paging;
        }

        public static string RepoGet_external_pagerX_controlX(int pagerIndex, int controlIndex)
        {
            // Takes two zero-based indices: the first picks the pager, and the second picks an
            // entry in that pager's control collection.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[pagerIndex].control[controlIndex];
        }

        public static string RepoGet_external_pagerX_controlfilenameX(int pagerIndex, int controlfilenameIndex)
        {
            // controlfilename is indexed separately from control. Pairing entries by a shared
            // index is up to the caller.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.pager[pagerIndex].controlfilename[controlfilenameIndex];
        }

        public static int RepoGet_external_remoteX_pcbid(int remoteIndex)
        {
            // Remote getters mirror the pager layout under external.remote, using the same
            // zero-based indexing; the remote group has no status getter here.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[remoteIndex].pcbid;
        }

        public static string RepoGet_external_remoteX_name(int remoteIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[remoteIndex].name;
        }

        public static string RepoGet_external_remoteX_model(int remoteIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[remoteIndex].model;
        }

        public static string RepoGet_external_remoteX_serial(int remoteIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[remoteIndex].serial;
        }

        public static string RepoGet_external_remoteX_app(int remoteIndex)
        {
            // The remote's app and boot are returned as strings, like the pager's.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[remoteIndex].app;
        }

        public static string RepoGet_external_remoteX_boot(int remoteIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[remoteIndex].boot;
        }

        public static int RepoGet_external_remoteX_rs485_address(int remoteIndex)
        {
            // Reads the remote's own rs485 block, not the device's or a pager's.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[remoteIndex].rs485.address;
        }

        public static int RepoGet_external_remoteX_rs485_baudrate(int remoteIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[remoteIndex].rs485.baudrate;
        }

        public static int RepoGet_external_remoteX_rs485_databits(int remoteIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[remoteIndex].rs485.databits;
        }

        public static int RepoGet_external_remoteX_rs485_stopbits(int remoteIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[remoteIndex].rs485.stopbits;
        }

        public static int RepoGet_external_remoteX_rs485_parity(int remoteIndex)
        {
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[remoteIndex].rs485.parity;
        }

        public static string RepoGet_external_remoteX_controlX(int remoteIndex, int controlIndex)
        {
            // controlIndex indexes the chosen remote's control collection directly.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[remoteIndex].control[controlIndex];
        }

        public static System.Collections.Generic.List<int> RepoGet_external_remoteX_paramx(int remoteIndex, int paramXIndex)
        {
            // Returns the List<int> stored at paramx[paramXIndex] by reference. Adding, removing
            // or changing elements alters the repository's list.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[remoteIndex].paramx[paramXIndex];
        }

        public static System.Collections.Generic.List<int> RepoGet_external_remoteX_paramy(int remoteIndex, int paramYIndex)
        {
            // Same sharing rule as paramx: the caller holds the repository's own List<int> from
            // paramy.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[remoteIndex].paramy[paramYIndex];
        }

        public static System.Collections.Generic.List<string> RepoGet_external_remoteX_paramstring(int remoteIndex, int paramStringIndex)
        {
            // Returns the stored List<string> itself, so changes made through it show up in the
            // repository.
            return ((MainWindow)Application.Current.MainWindow).ActiveRepo.external.remote[remoteIndex].paramstring[paramStringIndex];
        }
    }
}
