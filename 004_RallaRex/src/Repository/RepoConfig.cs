/*
 * Defines, inside one container class, the constants, enums and data types that hold a device's
 * configuration, live levels, presets, scheduler data and accessory settings in memory. Limits
 * such as MAX_NUM_INPUT and MAX_NUM_OUTPUT size the fixed arrays that the repository constructors
 * (ActiveRepository, PresetRepository, PresetZoneRepository, StatusRepository) allocate up front,
 * so those arrays exist with their final sizes as soon as an instance does. Many types are structs
 * that hold further structs as public fields, which lets nested members be written in place
 * through fields and array elements; copying one of these structs copies its nested values but
 * shares the arrays it points to. Scheduler types refer to tasks, task groups and day groups
 * mostly by long ids rather than object references, and the accessory config types use a
 * Newtonsoft.Json attribute to keep some members out of JSON.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using DevComponents.WpfSchedule.Model;
using Newtonsoft.Json;
using static System.Net.Mime.MediaTypeNames;
using static RallaRex.Repository.RepoConfig;

namespace RallaRex.Repository
{
    /// <summary>
    /// Works only as a container: every member is a constant, a static field or a nested type, with
    /// no instance state of its own. Code refers to its parts as RepoConfig.X, or by bare name
    /// where a using static directive for RepoConfig is in effect, as it is at the top of this
    /// file.
    /// </summary>
    public class RepoConfig
    {
        #region Limits

        /// <summary>
        /// Caps on text lengths. Nothing in this file checks them; the types below store strings of
        /// any length, so a cap holds only where a caller tests against it.
        /// </summary>
        public const int MAX_LENGTH_NAME_STRING = 20;
        public const int MAX_LENGTH_TZREGIONNAME_STRING = 80;
        public const int MAX_LENGTH_NETWORKHOSTNAME_STRING = 15;
        public const int MAX_LENGTH_MODE_STRING = 2;
        public const int MAX_LENGTH_EXTERNAL_CONTROL_STRING = 6;
        /// <summary>
        /// The two PCB revision slots match the two PcbRevisionIndex values (Micro at 0, Leds at
        /// 1). The ActiveRepository constructor sizes device_version.pcbrev with a literal 2, not
        /// with this constant, so the two agree only while this stays at 2.
        /// </summary>
        public const int MAX_NUM_PCBREV = 2;
        public const int MAX_NUM_NTPADDR = 2;
        public const int MAX_NUM_SECURITY_USER = 1;
        /// <summary>
        /// Together with MAX_NUM_OUTPUT this fixes the mixer grid: mixer_mix is allocated as
        /// [MAX_NUM_OUTPUT, MAX_NUM_INPUT], which gives 8 x 18 = 144 cells with the output index
        /// first. It also sizes input_in and the mapper's input arrays, so valid input indexes run
        /// from 0 to 17.
        /// </summary>
        public const int MAX_NUM_INPUT = 18;
        public const int MAX_NUM_OUTPUT = 8;
        /// <summary>
        /// Sizes device_preset.name, so global preset names occupy indexes 0 to 9.
        /// MAX_NUM_PRESET_ZONE sizes nothing in this file.
        /// </summary>
        public const int MAX_NUM_PRESET_GLOBAL = 10;
        public const int MAX_NUM_PRESET_ZONE = 4;
        /// <summary>
        /// Inputs get one filter block each and outputs get five. Each block holds two-element
        /// arrays for every setting, so an output holds 5 x 2 = 10 values per filter setting, and
        /// an input holds 2.
        /// </summary>
        public const int MAX_NUM_FILTERIN = 1;
        public const int MAX_NUM_FILTEROUT = 5;
        /// <summary>
        /// Each constant sizes every per-pin array in device_gpi or device_gpo, so pin indexes run
        /// from 0 to 7 on both sides.
        /// </summary>
        public const int MAX_NUM_GPI = 8;
        public const int MAX_NUM_GPO = 8;
        public const int MAX_NUM_PRIORITY = 12;
        public const int MAX_NUM_INTERNAL_MESSAGES = 4;
        /// <summary>
        /// Pagers and remotes each get 16 slots. Each pager slot holds 13 control strings and 13
        /// control file names, which makes 16 x 13 = 208 entries per array. Each remote slot holds
        /// 10 controls and 10 slots in each of its three parameter arrays.
        /// MAX_NUM_EXTERNAL_PAGERS_MESSAGES sizes nothing in this file.
        /// </summary>
        public const int MAX_NUM_EXTERNAL_PAGERS = 16;
        public const int MAX_NUM_EXTERNAL_PAGERS_MESSAGES = 5;
        public const int MAX_NUM_EXTERNAL_PAGERS_CONTROLS = 13;
        public const int MAX_NUM_EXTERNAL_REMOTES = 16;
        public const int MAX_NUM_EXTERNAL_REMOTES_CONTROLS = 10;
        public const int MAX_NUM_EXTERNAL_DEVICE = 32;
        public const int MAX_NUM_SCHEDULER_TASK = 200;
        /// <summary>
        /// System-wide priority status arrays hold four flags each, and per-output arrays hold
        /// nine. The constructor applies the nine-flag size to every one of the eight outX entries,
        /// giving 8 x 9 = 72 activated flags and 72 triggered flags.
        /// </summary>
        public const int MAX_NUM_PRIORITY_SYSTEM_STATUS = 4;
        public const int MAX_NUM_PRIORITY_OUTX_STATUS = 9;
        /// <summary>
        /// Fixed positions inside the 0 to 17 input range. Because each is below MAX_NUM_INPUT, it
        /// can index input_in and the second dimension of mixer_mix directly, for example
        /// mixer_mix[o, INDEX_IN_NOISEGEN] is column 9.
        /// </summary>
        public const int INDEX_IN_PAGINGINPUT = 6;
        public const int INDEX_IN_PAGINGTONE = 7;
        public const int INDEX_IN_TONEMESSAGE = 8;
        public const int INDEX_IN_NOISEGEN = 9;
        /// <summary>
        /// Slot numbers 0 to 4 within an output's filter array. That array holds exactly
        /// MAX_NUM_FILTEROUT = 5 blocks, so each named slot fits and none is left over.
        /// </summary>
        public const int INDEX_FILTER_HPF = 0;
        public const int INDEX_FILTER_LPF = 1;
        public const int INDEX_FILTER_TONECONTROL_BASS = 2;
        public const int INDEX_FILTER_TONECONTROL_TREBLE = 3;
        public const int INDEX_FILTER_CROSSOVER = 4;
        /// <summary>
        /// Signal levels span -70 to +12 dB, an 82 dB range. Volume goes lower, from -96 to +12 dB,
        /// a 108 dB range. The -96 floor is also the value each scheduler mix-in volume starts at
        /// in SchedulerRepo_Task_ActionType_AdjustVolume.
        /// </summary>
        public const int MAX_SIGNAL_LEVEL_DB = 12;
        public const int MIN_SIGNAL_LEVEL_DB = -70;
        public const int MAX_VOLUME_LEVEL_DB = 12;
        public const int MIN_VOLUME_LEVEL_DB = -96;
        /// <summary>
        /// Inclusive bounds for values stored in the int arrays of Output_Out_Delay.time. New
        /// arrays start at 0, which is this minimum.
        /// </summary>
        public const int MAX_OUTPUT_DELAY_TIME = 150;
        public const int MIN_OUTPUT_DELAY_TIME = 0;

        #endregion

        // Property Precendence - DateTime
        public static DateTime MIN_DATETIMESUPPORTED = DateTime.Parse("01/01/2020");
        /// <summary>
        /// Static field initializers run once, when RepoConfig's statics are first initialized, so
        /// this maximum stays fixed at 20 years after that moment for the life of the process
        /// rather than moving with the clock. The minimum above is parsed with the current
        /// culture's date rules; its day and month are both 01, so either order gives 1 January
        /// 2020.
        /// </summary>
        public static DateTime MAX_DATETIMESUPPORTED = DateTime.Now.AddYears(20);

        #region Version_Object

        /// <summary>
        /// All four parts start at -1, so an instance that was never filled can be told apart from
        /// version 0.0.0.0. A test such as Major &gt;= 0 separates loaded values from defaults.
        /// </summary>
        public class Version_Object
        {
            public int Major { get; set; } = -1;
            public int Minor { get; set; } = -1;
            public int Build { get; set; } = -1;
            public int Revision { get; set; } = -1;
        }

        /// <summary>
        /// Each of the ten fields gets its own Version_Object when the container is created, so
        /// none is null after construction and all read -1 until filled. Some fields carry several
        /// names joined by underscores and share one version entry among them.
        /// </summary>
        public class VersionNumbers
        {
            public Version_Object UIVersion = new Version_Object();
            public Version_Object FirmwareVersion = new Version_Object();
            public Version_Object WP4R_WPVOL = new Version_Object();
            public Version_Object WP10 = new Version_Object();
            public Version_Object WPBT = new Version_Object();
            public Version_Object ZMPS = new Version_Object();
            public Version_Object ISCP = new Version_Object();
            public Version_Object WP4S_WP4S_EU_WP4M_WP4M_EU = new Version_Object();
            public Version_Object WP4R_WPVOL_EU = new Version_Object();
            public Version_Object WPBT_EU = new Version_Object();
        }

        #endregion

        #region Remote Version Checks

        // Add Remote Version Checks
        public const Boolean REMOTES_ENABLE_WP4R_WPVOL_CHECKS = true;
        /// <summary>
        /// These are compile-time constants, so the compiler copies their values into every use. A
        /// test on a false one, such as the ISCP flag, leaves the guarded branch unreachable. Code
        /// in another assembly keeps the old value until that assembly is rebuilt.
        /// </summary>
        public const Boolean REMOTES_ENABLE_WP10_CHECKS = true;
        public const Boolean REMOTES_ENABLE_WPBT_CHECKS = true;
        public const Boolean REMOTES_ENABLE_ZMPS_CHECKS = true;
        public const Boolean REMOTES_ENABLE_ISCP_CHECKS = false;
        public const Boolean REMOTES_ENABLE_WP4S_WP4S_EU_WP4M_WP4M_EU_CHECKS = true;
        public const Boolean REMOTES_ENABLE_WPXR_EU_CHECKS = true;
        public const Boolean REMOTES_ENABLE_WPBT_EU_CHECKS = true;

        #endregion

        #region Enum

        /// <summary>
        /// Its two values fit the two slots of device_version.pcbrev and match MAX_NUM_PCBREV.
        /// </summary>
        public enum PcbRevisionIndex
        {
            PcbRevisionIndex_Micro = 0,
            PcbRevisionIndex_Leds = 1,
        }

        public enum CommsModeEnum
        {
            SERIAL = 0,
            ETHERNET = 1
        }

        public enum TaskEnum
        {
            Task = 0,
            TaskGroup = 1
        }

        /// <summary>
        /// Repeats TaskEnum's two values with the same numbers and adds DayGroup at 2. An int cast
        /// between the two enums therefore keeps Task and TaskGroup aligned, while 2 has no
        /// TaskEnum name.
        /// </summary>
        public enum SchedulerRepo_TaskTypes
        {
            Task = 0,
            TaskGroup = 1,
            DayGroup = 2
        }

        public enum CommsOperation
        {
            GET = 0,
            SET = 1
        }

        public enum ZoneMixModelEnum
        {
            ZONEMIX4 = 0,
            ZONEMIX8 = 1
        }

        /// <summary>
        /// Numbering starts at Sunday = 0 in the same order and with the same values as
        /// System.DayOfWeek, so a cast between the two keeps the day.
        /// SchedulerRepo_DaySchedule_WeekX lists its day fields in this same order.
        /// </summary>
        public enum DayEnum
        {
            Sunday = 0,
            Monday = 1,
            Tuesday = 2,
            Wednesday = 3,
            Thursday = 4,
            Friday = 5,
            Saturday = 6
        }

        /// <summary>
        /// A new Device_Rtc_DaylightSaving entry starts as Forward, because its value is 0 and enum
        /// properties default to zero.
        /// </summary>
        public enum Device_Rtc_DaylightSavingType_Enum
        {
            Forward = 0,
            Backward = 1,
        }

        #endregion
        /// <summary>
        /// A struct whose arrays start null. ActiveRepository sizes app, boot, dsp and json to
        /// three parts each, mac to six and pcbrev to two, while serial and model stay null until
        /// set.
        /// </summary>
        public struct Device_Version
        {
            public string serial { get; set; }
            public int[] pcbrev { get; set; }
            public int[] app { get; set; }
            public int[] boot { get; set; }
            public int[] dsp { get; set; }
            public int[] mac { get; set; }
            public int[] json { get; set; }
            public string model { get; set; }
        }
        /// <summary>
        /// Both members are created with the instance. slaves.count is a separate integer, and
        /// nothing in this type keeps it equal to slave.Count. The ObservableCollection raises
        /// change notifications when slaves are added or removed.
        /// </summary>
        public class Device_Rs485
        {
            public Device_Rs485_Slaves slaves = new Device_Rs485_Slaves();
            public ObservableCollection<Device_Rs485_SlaveX> slave { get; set; } = new ObservableCollection<Device_Rs485_SlaveX>();
        }
        public class Device_Rs485_Slaves
        {
            public int count { get; set; }
        }
        /// <summary>
        /// serial starts as an empty string rather than null, so string methods can be called on a
        /// new instance; isOnline starts false.
        /// </summary>
        public class Device_Rs485_SlaveX
        {
            public bool isOnline { get; set; }
            public string serial { get; set; } = string.Empty;
        }
        public struct Device_FrontPanel_Display
        {
            public int contrast { get; set; }
            public int brightness { get; set; }
        }
        public struct Device_FrontPanel_Enable
        {
            public bool inputvol { get; set; }
            public bool outputvol { get; set; }
            public bool recallpresets { get; set; }
            public bool audiosettings { get; set; }
            public bool systemsettings { get; set; }
            public bool display { get; set; }
        }
        /// <summary>
        /// Carries the same five numeric serial settings as Device_Connection_RS485 plus an enable
        /// flag. Both are nested as fields of Device_Connection, and every number starts at 0 and
        /// is stored without range checks.
        /// </summary>
        public struct Device_Connection_RS232
        {
            public bool enable { get; set; }
            public int address { get; set; }
            public int baudrate { get; set; }
            public int databits { get; set; }
            public int stopbits { get; set; }
            public int parity { get; set; }
        }
        public struct Device_Connection_RS485
        {
            public int address { get; set; }
            public int baudrate { get; set; }
            public int databits { get; set; }
            public int stopbits { get; set; }
            public int parity { get; set; }
        }
        /// <summary>
        /// Counts for each kind of resource. The arrays in ActiveRepository take their sizes from
        /// the MAX_NUM constants, not from these fields, so a count must stay at or below its
        /// constant if it is used as an index bound.
        /// </summary>
        public struct Device_Config
        {
            public string name { get; set; }
            public int numinput { get; set; }
            public int numoutput { get; set; }
            public int numfilterin { get; set; }
            public int numfilterout { get; set; }
            public int numpreset { get; set; }
            public int numzonepreset { get; set; }
            public int numuser { get; set; }
            public int numntpaddr { get; set; }
            public int numpcbrev { get; set; }
            public int numcontrol { get; set; }
            public int numgpi { get; set; }
            public int numgpo { get; set; }
        }
        public struct Device_Mode_Status
        {
            public bool standby { get; set; }
        }
        /// <summary>
        /// The wallpanel task state as one value. ActiveRepository reaches it through
        /// device_task.wallpanel, which is a field, so its flags can be written in place.
        /// </summary>
        public struct Device_Task_Wallpanel
        {
            public bool busy { get; set; }
            public bool cancel { get; set; }
            public string execute { get; set; }
        }
        public struct Device_Network_Status
        {
            public bool link { get; set; }
            public bool connect { get; set; }
        }
        public struct Device_Network_Tcpserver
        {
            public bool enable { get; set; }
            public int port { get; set; }
        }
        public struct Device_Network_Udpserver
        {
            public bool enable { get; set; }
            public int port { get; set; }
        }
        /// <summary>
        /// Each property wraps a private backing field one to one. status, tcpserver and udpserver
        /// are public fields instead, so their members can be set in place, as in
        /// device_network.status.link = true. The compiler rejects that kind of write through a
        /// struct property, because it would only change a temporary copy.
        /// </summary>
        public struct Device_Network
        {
            String nametemp;
            public String name { get { return nametemp; } set { nametemp = value; } }
            String[] mactemp;
            public String[] mac { get { return mactemp; } set { mactemp = value; } }
            int[] ipaddrtemp;
            public int[] ipaddr { get { return ipaddrtemp; } set { ipaddrtemp = value; } }
            int[] subnettemp;
            public int[] subnet { get { return subnettemp; } set { subnettemp = value; } }
            int[] gatewaytemp;
            public int[] gateway { get { return gatewaytemp; } set { gatewaytemp = value; } }
            Boolean dhcptemp;
            public Boolean dhcp { get { return dhcptemp; } set { dhcptemp = value; } }
            public Device_Network_Status status;
            public Device_Network_Tcpserver tcpserver;
            public Device_Network_Udpserver udpserver;
            String[] ntpaddrtemp;
            public String[] ntpaddr { get { return ntpaddrtemp; } set { ntpaddrtemp = value; } }
        }
        public struct Device_Scheduler_Override
        {
            public string  day { get; set; }
            public string all { get; set; }
            public bool remove { get; set; }
        }
        public struct Device_Scheduler
        {
            Boolean enabletemp;
            public Boolean enable { get { return enabletemp; } set { enabletemp = value; } }
            Boolean stoptasktemp;
            public Boolean stoptask { get { return stoptasktemp; } set { stoptasktemp = value; } }
            /// <summary>
            /// The leading underscore is needed because override is a C# keyword and cannot be a
            /// plain member name.
            /// </summary>
            public Device_Scheduler_Override _override;
            String dayfiletemp;
            public String dayfile { get { return dayfiletemp; } set { dayfiletemp = value; } }
        }
        /// <summary>
        /// ActiveRepository gives name MAX_NUM_PRESET_GLOBAL entries, and every entry is null until
        /// a name is stored.
        /// </summary>
        public struct Device_Preset
        {
            public string[] name { get; set; }
        }
        /// <summary>
        /// One zone preset, recording a name and the zone and preset it pairs. It is not allocated
        /// anywhere in this file.
        /// </summary>
        public struct Device_ZonePreset
        {
            public string name { get; set; }
            public int idzone { get; set; }
            public int idpreset { get; set; }
        }
        /// <summary>
        /// A struct, so entries in device_security.user exist as soon as the array is allocated,
        /// with id 0, null name and password, and every flag false.
        /// </summary>
        public struct Device_Security_User
        {
            public int id { get; set; }
            public string name { get; set; }
            public string password { get; set; }
            public bool admin { get; set; }
            public bool get { get; set; }
            public bool set { get; set; }
        }
        /// <summary>
        /// user is sized to MAX_NUM_SECURITY_USER, so only index 0 exists in the ActiveRepository
        /// instance.
        /// </summary>
        public struct Device_Security
        {
            public bool enable { get; set; }
            public Device_Security_User[] user { get; set; }
        }
        public struct Device_Rtc_Date
        {
            public int year { get; set; }
            public int month { get; set; }
            public int day { get; set; }
        }
        public struct Device_Rtc_Time
        {
            public int hour { get; set; }
            public int min { get; set; }
            public int sec { get; set; }
        }
        public struct Device_Rtc_Datetime
        {
            public int year { get; set; }
            public int month { get; set; }
            public int date { get; set; }
            public int hour { get; set; }
            public int min { get; set; }
            public int sec { get; set; }
        }
        public struct Device_Rtc_DlsUpdate
        {
            public bool enable { get; set; }
        }
        /// <summary>
        /// A class, unlike most device types, so device_rtc is shared by reference wherever it is
        /// passed. Its date, time and dls_update are struct fields that can be set in place. mode
        /// starts as "n", tz_region as an empty string and lastupdated as null, and
        /// daylightSavingsList starts empty.
        /// </summary>
        public class Device_Rtc
        {
            public string mode { get; set; } = "n";
            public Device_Rtc_DlsUpdate dls_update;
            public float tz_offset { get; set; }
            public string tz_region { get; set; } = "";
            public Device_Rtc_Date date;
            public Device_Rtc_Time time;
            public bool dls_on { get; set; }
            public string lastupdated { get; set; }
            public ObservableCollection<Device_Rtc_DaylightSaving> daylightSavingsList = new ObservableCollection<Device_Rtc_DaylightSaving>();
        }
        /// <summary>
        /// date is captured as DateTime.Today when each entry is created, so entries made on
        /// different days start with different dates. The type defaults to Forward and the label to
        /// "+1 hour".
        /// </summary>
        public class Device_Rtc_DaylightSaving
        {
            public int no { get; set; }
            public DateTime date { get; set; } = DateTime.Today;
            public Device_Rtc_DaylightSavingType_Enum daylightSavingType { get; set; }
            public string actionName { get; set; } = "+1 hour";
        }
        /// <summary>
        /// Parallel arrays, one per setting, each indexed by pin and sized MAX_NUM_GPI by
        /// ActiveRepository. Every entry starts null, string and state object alike, and a state
        /// entry must be created before its active flag can be set.
        /// </summary>
        public class Device_GPI
        {
            public string[] activeconfig { get; set; }
            public string[] inactiveconfig { get; set; }
            public string[] activeLogic { get; set; }
            public string[] activeaction { get; set; }
            public string[] inactiveaction { get; set; }
            public string[] friendlyName { get; set; }
            public Device_GPI_State[] state { get; set; }
        }
        public class Device_GPI_State
        {
            public bool active { get; set; }
        }

        /// <summary>
        /// Same layout as Device_GPI for outputs. duration entries start at 0, and state entries
        /// are null until created, after which active and overload start false.
        /// </summary>
        public class Device_GPO
        {
            public string[] config { get; set; }
            public string[] activeLogic { get; set; }
            public int[] duration { get; set; }
            public string[] friendlyName { get; set; }
            public Device_GPO_State[] state { get; set; }
        }
        public class Device_GPO_State
        {
            public bool active { get; set; }
            public bool overload { get; set; }
        }
        /// <summary>
        /// The three logging targets are created with the instance, so udp, rwd and uart are never
        /// null on a new Device_Log.
        /// </summary>
        public class Device_Log
        {
            public Device_Log_Udp udp = new Device_Log_Udp();
            public Device_Log_Rwd rwd = new Device_Log_Rwd();
            public Device_Log_Uart uart = new Device_Log_Uart();
        }
        /// <summary>
        /// destination starts as four zeros, port as 0 and format as an empty string.
        /// </summary>
        public class Device_Log_Udp
        {
            public bool enable { get; set; }
            public int[] destination { get; set; } = new int[4];
            public int port { get; set; }
            public string format { get; set; } = "";
        }
        /// <summary>
        /// written is unsigned while size is a signed int, so comparisons between them need a cast
        /// on one side.
        /// </summary>
        public class Device_Log_Rwd
        {
            public bool enable { get; set; }
            public string drive { get; set; } = "";
            public uint written { get; set; }
            public int size { get; set; }
        }
        /// <summary>
        /// id starts as "d" and enable as false.
        /// </summary>
        public class Device_Log_Uart
        {
            public bool enable { get; set; }
            public string id { get; set; } = "d";
        }
        /// <summary>
        /// ActiveRepository gives both arrays MAX_NUM_PRIORITY_SYSTEM_STATUS (4) entries, reached
        /// through device_priority.system.status.
        /// </summary>
        public struct Device_Priority_System_Status
        {
            public Boolean[] activated { get; set; }
            public Boolean[] triggered { get; set; }
        }
        /// <summary>
        /// enable, enable_paging and the eight trigger_gpi fields are ints rather than bools.
        /// trigger_select and action_select are free strings, and the threshold and levels are
        /// floats.
        /// </summary>
        public struct Device_Priority_Masteroverride
        {
            public int enable { get; set; }
            public int enable_paging { get; set; }
            public string trigger_select { get; set; }
            public int trigger_gpi1 { get; set; }
            public int trigger_gpi2 { get; set; }
            public int trigger_gpi3 { get; set; }
            public int trigger_gpi4 { get; set; }
            public int trigger_gpi5 { get; set; }
            public int trigger_gpi6 { get; set; }
            public int trigger_gpi7 { get; set; }
            public int trigger_gpi8 { get; set; }
            public int trigger_input_source { get; set; }
            public float trigger_input_threshold { get; set; }
            public int trigger_input_attack { get; set; }
            public int trigger_input_release { get; set; }
            public string action_select { get; set; }
            public int action_input_source { get; set; }
            public float action_input_sourcelevel { get; set; }
            public float action_input_zonemasterlevel { get; set; }
        }
        /// <summary>
        /// Used three times in Device_Priority, for evacuate, alert and intruder. Each use holds
        /// its own copy of properties, because the type and its nested members are value types.
        /// </summary>
        public struct Device_Priority_SystemWide
        {
            int enable_pagingtemp;
            public int enable_paging { get { return enable_pagingtemp; } set { enable_pagingtemp = value; } }
            int enable_wallpanelstemp;
            public int enable_wallpanels { get { return enable_wallpanelstemp; } set { enable_wallpanelstemp = value; } }
            public Device_Priority_Properties properties;
        }

        /// <summary>
        /// One entry per output in device_priority.outX. Level fields exist for paging, tones,
        /// input1, input2, input6 and local. status receives its two nine-flag arrays from the loop
        /// in the ActiveRepository constructor.
        /// </summary>
        public struct Device_Priority_OutputSpecific
        {
            int paging_priorityleveltemp;
            public int paging_prioritylevel { get { return paging_priorityleveltemp; } set { paging_priorityleveltemp = value; } }
            int tones_priorityleveltemp;
            public int tones_prioritylevel { get { return tones_priorityleveltemp; } set { tones_priorityleveltemp = value; } }
            int input1_priorityleveltemp;
            public int input1_prioritylevel { get { return input1_priorityleveltemp; } set { input1_priorityleveltemp = value; } }
            int input2_priorityleveltemp;
            public int input2_prioritylevel { get { return input2_priorityleveltemp; } set { input2_priorityleveltemp = value; } }
            int input6_priorityleveltemp;
            public int input6_prioritylevel { get { return input6_priorityleveltemp; } set { input6_priorityleveltemp = value; } }
            int local_priorityleveltemp;
            public int local_prioritylevel { get { return local_priorityleveltemp; } set { local_priorityleveltemp = value; } }
            public Device_Priority_OutX_Status status;

        }
        public struct Device_Priority_OutX_Status
        {
            public Boolean[] activated { get; set; }
            public Boolean[] triggered { get; set; }
        }
        /// <summary>
        /// Four priority levels for tone sources, each starting at 0.
        /// </summary>
        public struct Device_Priority_Tones
        {
            public int scheduler_prioritylevel { get; set; }
            public int bell_prioritylevel { get; set; }
            public int chime_prioritylevel { get; set; }
            public int gpi_prioritylevel { get; set; }
        }
        /// <summary>
        /// A shared shape used thirteen times in Device_Priority_Config (scheduler, bell, chime,
        /// gpi, paging, tones, input1 to input6 and local) and once in each SystemWide block.
        /// </summary>
        public struct Device_Priority_Properties
        {
            public float threshold { get; set; }
            public float level { get; set; }
            public int attack { get; set; }
            public int release { get; set; }
            public float duckdepth { get; set; }
        }
        /// <summary>
        /// leveli holds two ints per input, allocated by StatusRepository.
        /// </summary>
        public struct Input_In_Status
        {
            public int[] leveli { get; set; }
        }
        public struct Input_In_Pad
        {
            public bool enable { get; set; }
        }
        /// <summary>
        /// Each of the seven settings is a two-element array, allocated together per filter block
        /// by the repository constructors. Index 0 or 1 selects the same slot across all seven.
        /// </summary>
        public struct Input_In_Filter
        {
            public bool[] enable { get; set; }
            public string[] type { get; set; }
            public int[] freq { get; set; }
            public float[] gain { get; set; }
            public float[] q { get; set; }
            public string[] family { get; set; }
            public int[] slope { get; set; }
        }
        /// <summary>
        /// filter and pad are public fields, so constructors can write input_in[i].filter on the
        /// array element itself. name and mode start null and freq starts at 0.
        /// </summary>
        public struct Input_In
        {
            String nametemp;
            public String name { get { return nametemp; } set { nametemp = value; } }
            String modetemp;
            public String mode { get { return modetemp; } set { modetemp = value; } }
            int freqtemp;
            public int freq { get { return freqtemp; } set { freqtemp = value; } }
            Boolean stereolinktemp;
            public Boolean stereolink { get { return stereolinktemp; } set { stereolinktemp = value; } }
            Boolean phantomtemp;
            public Boolean phantom { get { return phantomtemp; } set { phantomtemp = value; } }
            public Input_In_Filter[] filter;
            public Input_In_Pad pad;
        }
        /// <summary>
        /// One cell of the output-by-input grid. vol, volmin, volmax and mute each hold two values
        /// and are allocated together for every cell.
        /// </summary>
        public struct Mixer_Mix
        {
            public bool[] mute { get; set; }
            public float[] vol { get; set; }
            public float[] volmax { get; set; }
            public float[] volmin { get; set; }
        }
        public struct Mixer_Mix_Status
        {
            public int[] levelo { get; set; }
        }
        public struct Output_Out_Status
        {
            public int[] leveli { get; set; }
            public int[] levelo { get; set; }
        }
        /// <summary>
        /// The same shape as Input_In_Filter but a separate type, so moving data between the two
        /// has to go field by field.
        /// </summary>
        public struct Output_Out_Filter
        {
            public bool[] enable { get; set; }
            public string[] type { get; set; }
            public int[] freq { get; set; }
            public float[] gain { get; set; }
            public float[] q { get; set; }
            public string[] family { get; set; }
            public int[] slope { get; set; }
        }
        /// <summary>
        /// Eight parallel two-element arrays, allocated per output by the repository constructors.
        /// </summary>
        public struct Output_Out_Compressor
        {
            public Boolean[] enable { get; set; }
            public float[] threshold { get; set; }
            public float[] makeup { get; set; }
            public float[] ratio { get; set; }
            public int[] knee { get; set; }
            public int[] attack { get; set; }
            public int[] hold { get; set; }
            public int[] release { get; set; }
        }
        /// <summary>
        /// Three two-element level arrays per output, filled with zeros by StatusRepository.
        /// </summary>
        public struct Output_Out_Compressor_Status
        {
            public int[] leveli { get; set; }
            public int[] levelo { get; set; }
            public int[] levelgr { get; set; }
        }
        public struct Output_Out_Delay
        {
            public Boolean[] enable { get; set; }
            public int[] time { get; set; }
        }
        /// <summary>
        /// Combines backed properties for the level settings with public struct fields for filter,
        /// compressor and delay. That lets constructors write output_out[i].compressor.enable
        /// through the array element. Assigning an Output_Out to another variable copies the
        /// struct, but both copies then point at the same arrays, so a change to an element shows
        /// in both.
        /// </summary>
        public struct Output_Out
        {
            String nametemp;
            public String name { get { return nametemp; } set { nametemp = value; } }
            String modetemp;
            public String mode { get { return modetemp; } set { modetemp = value; } }
            bool[] mutetemp;
            public bool[] mute { get { return mutetemp; } set { mutetemp = value; } }
            bool[] inverttemp;
            public bool[] invert { get { return inverttemp; } set { inverttemp = value; } }
            float[] voltemp;
            public float[] vol { get { return voltemp; } set { voltemp = value; } }
            float[] volmaxtemp;
            public float[] volmax { get { return volmaxtemp; } set { volmaxtemp = value; } }
            float[] volmintemp;
            public float[] volmin { get { return volmintemp; } set { volmintemp = value; } }
            public Output_Out_Filter[] filter;
            public Output_Out_Compressor compressor;
            public Output_Out_Delay delay;
        }
        /// <summary>
        /// status and rs485 are fields that can be written in place. The ActiveRepository
        /// constructor creates control and controlfilename with 13 entries each and leaves name,
        /// model, serial, app and boot null and onlinestatus false.
        /// </summary>
        public struct External_Ext_Pager
        {
            int pcbidtemp;
            public int pcbid { get { return pcbidtemp; } set { pcbidtemp = value; } }
            int configtemp;
            public int config { get { return configtemp; } set { configtemp = value; } }
            String nametemp;
            public String name { get { return nametemp; } set { nametemp = value; } }
            String modeltemp;
            public String model { get { return modeltemp; } set { modeltemp = value; } }
            String serialtemp;
            public String serial { get { return serialtemp; } set { serialtemp = value; } }
            String apptemp;
            public String app { get { return apptemp; } set { apptemp = value; } }
            String boottemp;
            public String boot { get { return boottemp; } set { boottemp = value; } }
            Boolean onlinestatustemp;
            public Boolean onlinestatus { get { return onlinestatustemp; } set { onlinestatustemp = value; } }
            String[] controltemp;
            public String[] control { get { return controltemp; } set { controltemp = value; } }
            String[] controlfilenametemp;
            public String[] controlfilename { get { return controlfilenametemp; } set { controlfilenametemp = value; } }

            public External_Ext_PagerX_Status status;
            public External_Ext_X_RS485 rs485;
        }
        /// <summary>
        /// paramx, paramy and paramstring are arrays of lists. The constructor creates each array
        /// with 10 slots but no lists, so each slot is null until a List is stored in it.
        /// </summary>
        public struct External_Ext_Remote
        {
            int pcbidtemp;
            public int pcbid { get { return pcbidtemp; } set { pcbidtemp = value; } }
            int configtemp;
            public int config { get { return configtemp; } set { configtemp = value; } }
            String nametemp;
            public String name { get { return nametemp; } set { nametemp = value; } }
            String modeltemp;
            public String model { get { return modeltemp; } set { modeltemp = value; } }
            String serialtemp;
            public String serial { get { return serialtemp; } set { serialtemp = value; } }
            String apptemp;
            public String app { get { return apptemp; } set { apptemp = value; } }
            String boottemp;
            public String boot { get { return boottemp; } set { boottemp = value; } }
            String[] controltemp;
            public String[] control { get { return controltemp; } set { controltemp = value; } }
            Boolean onlinestatustemp;
            public Boolean onlinestatus { get { return onlinestatustemp; } set { onlinestatustemp = value; } }
            List<int>[] paramxtemp;
            public List<int>[] paramx { get { return paramxtemp; } set { paramxtemp = value; } }
            List<int>[] paramytemp;
            public List<int>[] paramy { get { return paramytemp; } set { paramytemp = value; } }
            List<String>[] paramstringtemp;
            public List<String>[] paramstring { get { return paramstringtemp; } set { paramstringtemp = value; } }

            public External_Ext_X_RS485 rs485;
        }
        public struct External_Ext_PagerX_Message
        {
            public String name { get; set; }
            public Boolean[] enable { get; set; }
            public String action { get; set; }
        }
        /// <summary>
        /// The same numeric fields as Device_Connection_RS485 under a separate type, so values are
        /// copied between them field by field.
        /// </summary>
        public struct External_Ext_X_RS485
        {
            public int address { get; set; }
            public int baudrate { get; set; }
            public int databits { get; set; }
            public int stopbits { get; set; }
            public int parity { get; set; }
        }
        public struct External_Ext_PagerX_Status
        {
            public bool paging { get; set; }
        }
        /// <summary>
        /// Every member except AM is text, the three port numbers included, so ports need parsing
        /// before numeric use. Unset members are null.
        /// </summary>
        public struct Repository_DiscoveredDevice
        {
            public bool AM { get; set; }
            public string HostName { get; set; }
            public string DeviceName { get; set; }
            public string SerialNumber { get; set; }
            public string MacAddress { get; set; }
            public string AppVersion { get; set; }
            public string JSONVersion { get; set; }
            public string IPAddress { get; set; }
            public string PortNumber { get; set; }
            public string TCPPortNumber { get; set; }
            public string UDPPortNumber { get; set; }
        }
        /// <summary>
        /// Holds the full device state. Struct-typed fields such as device_version and
        /// device_network exist as soon as the object does, so the constructor fills their arrays
        /// directly. Class-typed fields get instances from initializers or from the constructor.
        /// </summary>
        public class ActiveRepository
        {
            public Device_Version device_version;
            public Device_Rs485 device_Rs485;
            public Device_Config device_config;
            public Device_Mode device_mode;
            public Device_Preset device_preset;
            public Device_Security device_security;
            public Device_FrontPanel device_frontpanel;
            public Device_Connection device_connection;
            public Device_Network device_network;
            public Device_Scheduler device_scheduler;
            /// <summary>
            /// Field initializers like these run before the constructor body, so device_rtc and
            /// device_log already exist when it starts.
            /// </summary>
            public Device_Rtc device_rtc = new Device_Rtc();
            public Device_GPI device_gpi = new Device_GPI();
            public Device_GPO device_gpo = new Device_GPO();
            public Device_Priority device_priority;
            /// <summary>
            /// Each element is a default Input_In struct. The constructor loop then gives each one
            /// its filter array.
            /// </summary>
            public Input_In[] input_in = new Input_In[MAX_NUM_INPUT];
            /// <summary>
            /// The first index runs 0 to 7 over MAX_NUM_OUTPUT and the second 0 to 17 over
            /// MAX_NUM_INPUT. For example, mixer_mix[2, 5] is one of the 144 cells.
            /// </summary>
            public Mixer_Mix[,] mixer_mix = new Mixer_Mix[MAX_NUM_OUTPUT, MAX_NUM_INPUT];
            public Output_Out[] output_out = new Output_Out[MAX_NUM_OUTPUT];
            public External_Ext external;
            /// <summary>
            /// Created empty in the constructor, not here.
            /// </summary>
            public List<string> audioFiles;
            /// <summary>
            /// A struct field whose arrays are created in the constructor. input_in_count,
            /// output_in_count and output_out_count start at 0.
            /// </summary>
            public Repository_RetrievalMapper mapper;
            public Device_Task device_task;
            public Device_Log device_log = new Device_Log();

            /// <summary>
            /// Runs a fixed allocation pass so every array the rest of the code indexes exists with
            /// its final size. It fills no values, so numbers start at zero, flags false and
            /// strings null.
            /// </summary>
            public ActiveRepository()
            {
                device_Rs485 = new Device_Rs485();
                // device_version is a struct field, so these writes change the stored value. If it
                // were a property, each write would go to a temporary copy and the compiler would
                // reject it.
                device_version.boot = new int[3];
                device_version.app = new int[3];
                device_version.dsp = new int[3];
                device_version.json = new int[3];
                device_version.mac = new int[6];
                device_version.pcbrev = new int[2];
                device_preset.name = new string[MAX_NUM_PRESET_GLOBAL];
                // Entries are structs, so the single user slot exists at once with default values.
                device_security.user = new Device_Security_User[MAX_NUM_SECURITY_USER];
                // The network MAC is six strings, while device_version.mac is six ints.
                device_network.mac = new string[6];
                device_network.ipaddr = new int[4];
                device_network.subnet = new int[4];
                device_network.gateway = new int[4];
                device_network.ntpaddr = new string[MAX_NUM_NTPADDR];
                // Writes through two nested struct fields of device_priority. This works because
                // system and status are fields, not properties.
                device_priority.system.status.activated = new Boolean[MAX_NUM_PRIORITY_SYSTEM_STATUS];
                device_priority.system.status.triggered = new Boolean[MAX_NUM_PRIORITY_SYSTEM_STATUS];
                // An array of eight structs, so each entry exists once the array is allocated and
                // the loop below can write into it by index.
                device_priority.outX = new Device_Priority_OutputSpecific[MAX_NUM_OUTPUT];
                device_gpi = new Device_GPI();
                device_gpi.activeconfig = new string[MAX_NUM_GPI];
                device_gpi.inactiveconfig = new string[MAX_NUM_GPI];
                device_gpi.activeLogic = new string[MAX_NUM_GPI];
                device_gpi.activeaction = new string[MAX_NUM_GPI];
                device_gpi.inactiveaction = new string[MAX_NUM_GPI];
                device_gpi.friendlyName = new string[MAX_NUM_GPI];
                device_gpi.state = new Device_GPI_State[MAX_NUM_GPI];
                device_gpo = new Device_GPO();
                device_gpo.config = new string[MAX_NUM_GPO];
                device_gpo.activeLogic = new string[MAX_NUM_GPO];
                device_gpo.duration = new int[MAX_NUM_GPO];
                device_gpo.friendlyName = new string[MAX_NUM_GPO];
                device_gpo.state = new Device_GPO_State[MAX_NUM_GPO];
                for (int ii = 0; ii < RepoConfig.MAX_NUM_OUTPUT; ii++)
                {
                    // device_priority.outX[ii] names the array element itself, so the write
                    // changes the stored struct rather than a copy.
                    device_priority.outX[ii].status.activated = new Boolean[MAX_NUM_PRIORITY_OUTX_STATUS];
                    device_priority.outX[ii].status.triggered = new Boolean[MAX_NUM_PRIORITY_OUTX_STATUS];
                }
                // Allocates 16 default pager and 16 default remote structs. Their control arrays
                // are created in the loops further down.
                external.pager = new External_Ext_Pager[MAX_NUM_EXTERNAL_PAGERS];
                external.remote = new External_Ext_Remote[MAX_NUM_EXTERNAL_REMOTES];
                // The mapper uses a literal 8 for its output dimension, the current value of
                // MAX_NUM_OUTPUT, so the two stay equal only while that constant is 8.
                mapper.input_in = new int[MAX_NUM_INPUT];
                mapper.mixoutXin = new int[8, MAX_NUM_INPUT];
                mapper.output_in = new int[8];
                mapper.output_out = new int[8];
                mapper.mix_count = new int[8];

                // Each input gets MAX_NUM_FILTERIN (1) filter block with seven two-entry arrays,
                // which makes 18 x 1 x 7 = 126 arrays in all.
                for (int ii = 0; ii < MAX_NUM_INPUT; ii++)
                {
                    input_in[ii].filter = new Input_In_Filter[RepoConfig.MAX_NUM_FILTERIN];
                    for (int jj = 0; jj < RepoConfig.MAX_NUM_FILTERIN; jj++)
                    {
                        input_in[ii].filter[jj].enable = new bool[2];
                        input_in[ii].filter[jj].type = new string[2];
                        input_in[ii].filter[jj].freq = new int[2];
                        input_in[ii].filter[jj].gain = new float[2];
                        input_in[ii].filter[jj].q = new float[2];
                        input_in[ii].filter[jj].family = new string[2];
                        input_in[ii].filter[jj].slope = new int[2];
                    }
                }
                // Each output gets five filter blocks, so 8 x 5 x 7 = 280 filter arrays. Volume,
                // mute, invert, compressor and delay arrays follow, each with two entries.
                for (int ii = 0; ii < RepoConfig.MAX_NUM_OUTPUT; ii++)
                {
                    output_out[ii].filter = new Output_Out_Filter[RepoConfig.MAX_NUM_FILTEROUT];
                    for (int jj = 0; jj < RepoConfig.MAX_NUM_FILTEROUT; jj++)
                    {
                        output_out[ii].filter[jj].enable = new bool[2];
                        output_out[ii].filter[jj].type = new string[2];
                        output_out[ii].filter[jj].freq = new int[2];
                        output_out[ii].filter[jj].gain = new float[2];
                        output_out[ii].filter[jj].q = new float[2];
                        output_out[ii].filter[jj].family = new string[2];
                        output_out[ii].filter[jj].slope = new int[2];
                    }
                    output_out[ii].vol = new float[2];
                    output_out[ii].volmin = new float[2];
                    output_out[ii].volmax = new float[2];
                    output_out[ii].mute = new bool[2];
                    output_out[ii].invert = new bool[2];
                    output_out[ii].compressor.enable = new bool[2];
                    output_out[ii].compressor.threshold = new float[2];
                    output_out[ii].compressor.makeup = new float[2];
                    output_out[ii].compressor.ratio = new float[2];
                    output_out[ii].compressor.knee = new int[2];
                    output_out[ii].compressor.attack = new int[2];
                    output_out[ii].compressor.hold = new int[2];
                    output_out[ii].compressor.release = new int[2];
                    output_out[ii].delay.enable = new bool[2];
                    output_out[ii].delay.time = new int[2];
                }
                // Visits all 144 cells, outputs in the outer loop and inputs in the inner, and
                // gives each cell its four two-entry arrays.
                for (int ii = 0; ii < RepoConfig.MAX_NUM_OUTPUT; ii++)
                {
                    for (int jj = 0; jj < RepoConfig.MAX_NUM_INPUT; jj++)
                    {
                        mixer_mix[ii, jj].vol = new float[2];
                        mixer_mix[ii, jj].volmin = new float[2];
                        mixer_mix[ii, jj].volmax = new float[2];
                        mixer_mix[ii, jj].mute = new bool[2];
                    }
                }
                for (int ii = 0; ii < MAX_NUM_EXTERNAL_PAGERS; ii++)
                {
                    // control and controlfilename share the size MAX_NUM_EXTERNAL_PAGERS_CONTROLS,
                    // so control index i and file name index i cover the same range.
                    external.pager[ii].control = new String[RepoConfig.MAX_NUM_EXTERNAL_PAGERS_CONTROLS];
                    external.pager[ii].controlfilename = new string[RepoConfig.MAX_NUM_EXTERNAL_PAGERS_CONTROLS];

                    external.pager[ii].status = new External_Ext_PagerX_Status();
                }
                for (int ii = 0; ii < MAX_NUM_EXTERNAL_REMOTES; ii++)
                {
                    // Only the arrays are created here. The List slots inside paramx, paramy and
                    // paramstring stay null until assigned.
                    external.remote[ii].control = new string[RepoConfig.MAX_NUM_EXTERNAL_REMOTES_CONTROLS];
                    external.remote[ii].paramx = new List<int>[RepoConfig.MAX_NUM_EXTERNAL_REMOTES_CONTROLS];
                    external.remote[ii].paramy = new List<int>[RepoConfig.MAX_NUM_EXTERNAL_REMOTES_CONTROLS];
                    external.remote[ii].paramstring = new List<String>[RepoConfig.MAX_NUM_EXTERNAL_REMOTES_CONTROLS];
                }
                // device_task is a struct field, so wallpanel can be replaced in place. The new
                // Device_Task_Wallpanel has both flags false and a null execute.
                audioFiles = new List<string>();
                device_task = new Device_Task();
                device_task.wallpanel = new Device_Task_Wallpanel();
            }
        }
        /// <summary>
        /// Holds the audio part of a preset: the mapper plus input, mixer and output arrays with
        /// the same sizes as in ActiveRepository, so index ranges carry over between the two.
        /// </summary>
        public class PresetRepository
        {
            public Repository_RetrievalMapper mapper;
            public Input_In[] input_in = new Input_In[MAX_NUM_INPUT];
            public Mixer_Mix[,] mixer_mix = new Mixer_Mix[MAX_NUM_OUTPUT, MAX_NUM_INPUT];
            public Output_Out[] output_out = new Output_Out[MAX_NUM_OUTPUT];
            /// <summary>
            /// Repeats ActiveRepository's allocation of these arrays. A change to one layout needs
            /// the same change here for the shapes to stay equal.
            /// </summary>
            public PresetRepository()
            {
                for (int ii = 0; ii < MAX_NUM_INPUT; ii++)
                {
                    input_in[ii].filter = new Input_In_Filter[RepoConfig.MAX_NUM_FILTERIN];
                    for (int jj = 0; jj < RepoConfig.MAX_NUM_FILTERIN; jj++)
                    {
                        input_in[ii].filter[jj].enable = new bool[2];
                        input_in[ii].filter[jj].type = new string[2];
                        input_in[ii].filter[jj].freq = new int[2];
                        input_in[ii].filter[jj].gain = new float[2];
                        input_in[ii].filter[jj].q = new float[2];
                        input_in[ii].filter[jj].family = new string[2];
                        input_in[ii].filter[jj].slope = new int[2];
                    }
                }
                for (int ii = 0; ii < RepoConfig.MAX_NUM_OUTPUT; ii++)
                {
                    output_out[ii].filter = new Output_Out_Filter[RepoConfig.MAX_NUM_FILTEROUT];
                    for (int jj = 0; jj < RepoConfig.MAX_NUM_FILTEROUT; jj++)
                    {
                        output_out[ii].filter[jj].enable = new bool[2];
                        output_out[ii].filter[jj].type = new string[2];
                        output_out[ii].filter[jj].freq = new int[2];
                        output_out[ii].filter[jj].gain = new float[2];
                        output_out[ii].filter[jj].q = new float[2];
                        output_out[ii].filter[jj].family = new string[2];
                        output_out[ii].filter[jj].slope = new int[2];
                    }
                    output_out[ii].vol = new float[2];
                    output_out[ii].volmin = new float[2];
                    output_out[ii].volmax = new float[2];
                    output_out[ii].mute = new bool[2];
                    output_out[ii].invert = new bool[2];
                    output_out[ii].compressor.enable = new bool[2];
                    output_out[ii].compressor.threshold = new float[2];
                    output_out[ii].compressor.makeup = new float[2];
                    output_out[ii].compressor.ratio = new float[2];
                    output_out[ii].compressor.knee = new int[2];
                    output_out[ii].compressor.attack = new int[2];
                    output_out[ii].compressor.hold = new int[2];
                    output_out[ii].compressor.release = new int[2];
                    output_out[ii].delay.enable = new bool[2];
                    output_out[ii].delay.time = new int[2];
                }
                for (int kk = 0; kk < RepoConfig.MAX_NUM_OUTPUT; kk++)
                {
                    for (int jj = 0; jj < RepoConfig.MAX_NUM_INPUT; jj++)
                    {
                        this.mixer_mix[kk, jj].vol = new float[2];
                        this.mixer_mix[kk, jj].volmin = new float[2];
                        this.mixer_mix[kk, jj].volmax = new float[2];
                        this.mixer_mix[kk, jj].mute = new bool[2];
                    }
                }
                // The same literal 8 for outputs as in ActiveRepository, equal to MAX_NUM_OUTPUT
                // while that is 8.
                mapper.input_in = new int[MAX_NUM_INPUT];
                mapper.mixoutXin = new int[8, MAX_NUM_INPUT];
                mapper.output_in = new int[8];
                mapper.output_out = new int[8];
                mapper.mix_count = new int[8];
            }
        }
        /// <summary>
        /// Scoped to one zone: a single Output_Out instead of an array, and a mixer grid with one
        /// row. Only row 0 is valid, so input index 3 is mixer_mix[0, 3].
        /// </summary>
        public class PresetZoneRepository
        {
            public Output_Out output_out;
            public Mixer_Mix[,] mixer_mix = new Mixer_Mix[1, MAX_NUM_INPUT];
            public PresetZoneRepository()
            {
                // output_out is a struct field, so its arrays can be assigned directly without
                // creating it first.
                output_out.vol = new float[2];
                output_out.volmin = new float[2];
                output_out.volmax = new float[2];
                output_out.mute = new bool[2];
                output_out.invert = new bool[2];
                output_out.filter = new Output_Out_Filter[RepoConfig.MAX_NUM_FILTEROUT];
                for (int jj = 0; jj < RepoConfig.MAX_NUM_FILTEROUT; jj++)
                {
                    output_out.filter[jj].enable = new bool[2];
                    output_out.filter[jj].type = new string[2];
                    output_out.filter[jj].freq = new int[2];
                    output_out.filter[jj].gain = new float[2];
                    output_out.filter[jj].q = new float[2];
                    output_out.filter[jj].family = new string[2];
                    output_out.filter[jj].slope = new int[2];
                }
                output_out.compressor.enable = new bool[2];
                output_out.compressor.threshold = new float[2];
                output_out.compressor.makeup = new float[2];
                output_out.compressor.ratio = new float[2];
                output_out.compressor.knee = new int[2];
                output_out.compressor.attack = new int[2];
                output_out.compressor.hold = new int[2];
                output_out.compressor.release = new int[2];
                output_out.delay.enable = new bool[2];
                output_out.delay.time = new int[2];
                // Fills the one mixer row across all 18 inputs with the same four two-entry arrays
                // each full mixer cell gets.
                for (int jj = 0; jj < RepoConfig.MAX_NUM_INPUT; jj++)
                {
                    this.mixer_mix[0, jj].vol = new float[2];
                    this.mixer_mix[0, jj].volmin = new float[2];
                    this.mixer_mix[0, jj].volmax = new float[2];
                    this.mixer_mix[0, jj].mute = new bool[2];
                }
            }
        }
        /// <summary>
        /// Storage for live meter readings, kept apart from the configuration. Every level array
        /// holds two ints, one set per input, per output and per output compressor.
        /// </summary>
        public class StatusRepository
        {
            public Input_In_Status[] input_inX_status = new Input_In_Status[MAX_NUM_INPUT];
            public Output_Out_Status[] output_outX_status = new Output_Out_Status[MAX_NUM_OUTPUT];
            public Output_Out_Compressor_Status[] output_outX_compressor_status = new Output_Out_Compressor_Status[MAX_NUM_OUTPUT];
            public StatusRepository()
            {
                for (int ii = 0; ii < MAX_NUM_INPUT; ii++)
                {
                    input_inX_status[ii].leveli = new int[2];
                }
                for (int ii = 0; ii < RepoConfig.MAX_NUM_OUTPUT; ii++)
                {
                    output_outX_status[ii].leveli = new int[2];
                    output_outX_status[ii].levelo = new int[2];
                    output_outX_compressor_status[ii].leveli = new int[2];
                    output_outX_compressor_status[ii].levelo = new int[2];
                    output_outX_compressor_status[ii].levelgr = new int[2];
                }
            }
        }

        /// <summary>
        /// Height and FontWeight are plain strings here, not numbers or WPF FontWeight values. Name
        /// starts null.
        /// </summary>
        public class PresetActionDataClass
        {
            public string Name { get; set; }
            public string Height { get; set; }
            public string FontWeight { get; set; }
            public bool IsSelectable { get; set; }
        }

        /// <summary>
        /// Pairs an id with one of the three SchedulerRepo_TaskTypes values. The type starts as
        /// Task (0) and the id as 0.
        /// </summary>
        public class DropdownActionDataClass_Tag
        {
            public long TaskAction_Id { get; set; }
            public SchedulerRepo_TaskTypes TaskActionType { get; set; }
        }

        /// <summary>
        /// Name starts empty and Tag is created with the item, so Tag.TaskAction_Id can be read
        /// without a null check.
        /// </summary>
        public class DropdownActionDataClass
        {
            public string Name { get; set; } = "";
            public string Height { get; set; }
            public string FontWeight { get; set; }
            public bool IsSelectable { get; set; }
            public DropdownActionDataClass_Tag Tag { get; set; } = new DropdownActionDataClass_Tag();
        }

        public struct File_Properties
        {
            public string filename { get; set; }
            public string filepath { get; set; }
            public string filetype { get; set; }
        }

        /// <summary>
        /// The root of scheduler data. The five ObservableCollections start empty and Configuration
        /// is created, but AppointmentCollections is not set here and stays null until assigned.
        /// </summary>
        public class SchedulerRepository
        {
            public AppointmentCollection AppointmentCollections;
            public ObservableCollection<SchedulerRepo_Task> Task = new ObservableCollection<SchedulerRepo_Task>();
            public ObservableCollection<SchedulerRepo_TaskGroup> TaskGroup = new ObservableCollection<SchedulerRepo_TaskGroup>();
            public ObservableCollection<SchedulerRepo_DayGroup> DayGroup = new ObservableCollection<SchedulerRepo_DayGroup>();
            public ObservableCollection<SchedulerRepo_Schedule> Schedule = new ObservableCollection<SchedulerRepo_Schedule>();
            public ObservableCollection<SchedulerRepo_DaySchedule> DaySchedule = new ObservableCollection<SchedulerRepo_DaySchedule>();
            public SchedulerRepo_Configuration Configuration = new SchedulerRepo_Configuration();
        }

        /// <summary>
        /// The three tick counts hold DateTime.Ticks values, 100-nanosecond units since 1 January
        /// of year 1, so new DateTime(DateTime_Ticks_Local) rebuilds the moment. VersionNumbers is
        /// created with the configuration.
        /// </summary>
        public class SchedulerRepo_Configuration
        {
            public VersionNumbers VersionNumbers = new VersionNumbers();
            public long DateTime_Ticks_Local { get; set; }
            public long DateTime_Ticks_UTC { get; set; }
            public long DateTime_Ticks_Firmware { get; set; }
            public bool DateTime_IsDaylightSavingLocal { get; set; }
            public bool DateTime_IsDaylightSavingUtc { get; set; }
        }

        /// <summary>
        /// Every task carries one settings object for each of the seven action types, all created
        /// with the task, whichever action Task_Action names. Task_Name and Task_Action start null.
        /// </summary>
        public class SchedulerRepo_Task
        {
            public int No { get; set; }
            public long Task_Id { get; set; }
            public string Task_Name { get; set; }
            public string Task_Action { get; set; }
            public SchedulerRepo_Task_ActionType_AdjustVolume Task_ActionType_AdjustVolume = new SchedulerRepo_Task_ActionType_AdjustVolume();
            public SchedulerRepo_Task_ActionType_MuteUnmute Task_ActionType_MuteUnmute = new SchedulerRepo_Task_ActionType_MuteUnmute();
            public SchedulerRepo_Task_ActionType_Tones Task_ActionType_Tones = new SchedulerRepo_Task_ActionType_Tones();
            public SchedulerRepo_Task_ActionType_Messages Task_ActionType_Messages = new SchedulerRepo_Task_ActionType_Messages();
            public SchedulerRepo_Task_ActionType_RecallPresets Task_ActionType_RecallPresets = new SchedulerRepo_Task_ActionType_RecallPresets();
            public SchedulerRepo_Task_ActionType_GPO Task_ActionType_GPO = new SchedulerRepo_Task_ActionType_GPO();
            public SchedulerRepo_Task_ActionType_DayLightSaving Task_ActionType_DayLightSaving = new SchedulerRepo_Task_ActionType_DayLightSaving();

        }

        /// <summary>
        /// The base for all seven action types, so each one carries its own CommandList and
        /// Commands text. Both are non-null from construction.
        /// </summary>
        public class SchedulerRepo_Task_ActionType_Commands
        {
            public List<string> CommandList { get; set; } = new List<string>();
            public string Commands { get; set; } = string.Empty;

        }

        /// <summary>
        /// Each mix-in volume pairs with an Ovrd flag. There are eight pairs: inputs 1 to 6, local
        /// and message. Volumes start at -96.00, the MIN_VOLUME_LEVEL_DB floor, OutVol starts at 0,
        /// and only the output override starts true.
        /// </summary>
        public class SchedulerRepo_Task_ActionType_AdjustVolume : SchedulerRepo_Task_ActionType_Commands
        {
            public int Output_Selected { get; set; } = 1;
            public float OutVol { get; set; }
            public bool OutVolOvrd { get; set; } = true;
            public bool MixIn1VolOvrd { get; set; }
            public bool MixIn2VolOvrd { get; set; }
            public bool MixIn3VolOvrd { get; set; }
            public bool MixIn4VolOvrd { get; set; }
            public bool MixIn5VolOvrd { get; set; }
            public bool MixIn6VolOvrd { get; set; }
            public bool MixInLocalVolOvrd { get; set; }
            public bool MixInMessageVolOvrd { get; set; }
            public float MixIn1Vol { get; set; } = -96.00f;
            public float MixIn2Vol { get; set; } = -96.00f;
            public float MixIn3Vol { get; set; } = -96.00f;
            public float MixIn4Vol { get; set; } = -96.00f;
            public float MixIn5Vol { get; set; } = -96.00f;
            public float MixIn6Vol { get; set; } = -96.00f;
            public float MixInLocalVol { get; set; } = -96.00f;
            public float MixInMessageVol { get; set; } = -96.00f;
        }

        /// <summary>
        /// Mirrors AdjustVolume with booleans: eight mute flags and eight override flags, all false
        /// except OutMuteOvrd. Output_Selected starts at 1.
        /// </summary>
        public class SchedulerRepo_Task_ActionType_MuteUnmute : SchedulerRepo_Task_ActionType_Commands
        {
            public int Output_Selected { get; set; } = 1;
            public bool OutMute { get; set; }
            public bool OutMuteOvrd { get; set; } = true;
            public bool MixIn1Mute { get; set; }
            public bool MixIn2Mute { get; set; }
            public bool MixIn3Mute { get; set; }
            public bool MixIn4Mute { get; set; }
            public bool MixIn5Mute { get; set; }
            public bool MixIn6Mute { get; set; }
            public bool MixInLocalMute { get; set; }
            public bool MixInMessageMute { get; set; }
            public bool MixIn1MuteOvrd { get; set; }
            public bool MixIn2MuteOvrd { get; set; }
            public bool MixIn3MuteOvrd { get; set; }
            public bool MixIn4MuteOvrd { get; set; }
            public bool MixIn5MuteOvrd { get; set; }
            public bool MixIn6MuteOvrd { get; set; }
            public bool MixInLocalMuteOvrd { get; set; }
            public bool MixInMessageMuteOvrd { get; set; }

        }
        /// <summary>
        /// Defaults are tone "CHIME" on output 1 for 10 seconds in "full" mode, with a repeat count
        /// of 1 and a 1-second gap between repeats. Repeating starts disabled.
        /// </summary>
        public class SchedulerRepo_Task_ActionType_Tones : SchedulerRepo_Task_ActionType_Commands
        {
            public string ToneName { get; set; } = "CHIME";
            public int Output_Selected { get; set; } = 1;
            public int Duration_Seconds { get; set; } = 10;
            /// <summary>
            /// 'letter' OR 'full'
            /// </summary>
            public string Duration_Mode { get; set; } = "full";
            /// <summary>
            /// PreMessagePauseBeforeSend
            /// </summary>
            public int PreMessageDelay_Seconds { get; set; }
            /// <summary>
            /// PostMessagePauseAfterEnd
            /// </summary>
            public int PostMessageDelay_Seconds { get; set; }
            /// <summary>
            /// RepeatMessage
            /// </summary>
            public Boolean RepeatMessage_Enable { get; set; }
            public int RepeatMessage_RepeatCount { get; set; } = 1;
            public int RepeatMessage_DelayBetweenRepeat_Seconds { get; set; } = 1;
        }
        /// <summary>
        /// FileName starts as the text "No file selected", not as null or empty, so a test for a
        /// missing file has to compare against that text. The other defaults match the Tones
        /// action.
        /// </summary>
        public class SchedulerRepo_Task_ActionType_Messages : SchedulerRepo_Task_ActionType_Commands
        {
            public string FileName { get; set; } = "No file selected";
            public int Output_Selected { get; set; } = 1;
            public int Duration_Seconds { get; set; } = 10;
            public string Duration_Mode { get; set; } = "full";
            /// <summary>
            /// PreMessagePauseBeforeSend
            /// </summary>
            public int PreMessageDelay_Seconds { get; set; }
            /// <summary>
            /// PostMessagePauseAfterEnd
            /// </summary>
            public int PostMessageDelay_Seconds { get; set; }
            /// <summary>
            /// RepeatMessage
            /// </summary>
            public bool RepeatMessage_Enable { get; set; }
            public int RepeatMessage_RepeatCount { get; set; } = 1;
            public int RepeatMessage_DelayBetweenRepeat_Seconds { get; set; } = 1;
        }
        /// <summary>
        /// Preset_Selected starts at 1, while GPO_Selected and GPO_ModeActive below start at 0.
        /// </summary>
        public class SchedulerRepo_Task_ActionType_RecallPresets : SchedulerRepo_Task_ActionType_Commands
        {
            public int Preset_Selected { get; set; } = 1;
        }
        public class SchedulerRepo_Task_ActionType_GPO : SchedulerRepo_Task_ActionType_Commands
        {
            public int GPO_Selected { get; set; }
            public int GPO_ModeActive { get; set; }
        }
        /// <summary>
        /// The defaults give a 60-minute shift with Mode "+".
        /// </summary>
        public class SchedulerRepo_Task_ActionType_DayLightSaving : SchedulerRepo_Task_ActionType_Commands
        {          
            public int Duration { get; set; } = 60; // 0-180 Min
            public string Mode { get; set; } = "+"; // '+' OR '-'
        }

        /// <summary>
        /// Lists its members by Task_Id, each with its own Delay and Enabled flag. Every member
        /// holds its own copy of Task_Name next to the id.
        /// </summary>
        public class SchedulerRepo_TaskGroup
        {
            public long TaskGroup_Id { get; set; }
            public string TaskGroup_Name { get; set; }
            public List<SchedulerRepo_TaskGroup_TaskProperties> Tasks = new System.Collections.Generic.List<SchedulerRepo_TaskGroup_TaskProperties>();

        }

        public class SchedulerRepo_TaskGroup_TaskProperties
        {
            public long Task_Id { get; set; }
            public string Task_Name { get; set; }
            public int Delay { get; set; }
            public Boolean Enabled { get; set; }
        }
        /// <summary>
        /// A new day group starts with id -1, an empty name and color string, ColorHEX set to
        /// "Transparent" and an empty task list.
        /// </summary>
        public class SchedulerRepo_DayGroup
        {
            public long DayGroup_Id { get; set; } = -1;
            public string DayGroup_Name { get; set; } = "";
            public string DayGroup_ColorString { get; set; } = "";
            public string DayGroup_ColorHEX { get; set; } = "Transparent";
            public List<SchedulerRepo_DayGroup_TaskProperties> Tasks = new System.Collections.Generic.List<SchedulerRepo_DayGroup_TaskProperties>();
        }
        /// <summary>
        /// An entry can refer to either a task or a task group, with Common_Type holding the kind
        /// and Common_Name a shared label. Implementing IComparable lets List.Sort order entries by
        /// time of day.
        /// </summary>
        public class SchedulerRepo_DayGroup_TaskProperties : IComparable<SchedulerRepo_DayGroup_TaskProperties>
        {
            public SchedulerRepo_TaskTypes Common_Type { get; set; }
            public string Common_Name { get; set; }
            public long Task_Id { get; set; }
            public string Task_Name { get; set; }
            public long TaskGroup_Id { get; set; }
            public string TaskGroup_Name { get; set; }
            /// <summary>
            /// Used for sorting (Task List)
            /// </summary>
            public DateTime Common_StartTime { get; set; } = new DateTime(2024, 01, 01, 00, 00, 00);
            /// <summary>
            /// Returns a positive, negative or zero result by comparing start times, for use in
            /// sorting.
            /// </summary>
            public int CompareTo(SchedulerRepo_DayGroup_TaskProperties task)
            {
                if (task == null)
                {
                    // A null argument counts as smaller, as IComparable expects, so nulls come
                    // before every entry in a sort.
                    return 1;
                }

                // Only hour, minute and second are read, so the date and any fraction of a second
                // are ignored. 2024-01-01 08:30:15 and 2030-05-09 08:30:15.900 compare as 0.
                int hour_This = Common_StartTime.Hour;
                int min_This = Common_StartTime.Minute;
                int sec_This = Common_StartTime.Second;

                int hour_That = task.Common_StartTime.Hour;
                int min_That = task.Common_StartTime.Minute;
                int sec_That = task.Common_StartTime.Second;

                // A cascade from hour down to second in which the first unequal part decides. For
                // example, 08:30:15 against 08:45:00 ties on hour, then 30 < 45 gives -1.
                if (hour_This > hour_That)
                {
                    return 1;
                }
                else if (hour_This < hour_That)
                {
                    return -1;
                }
                else if (min_This > min_That)
                {
                    return 1;
                }
                else if (min_This < min_That)
                {
                    return -1;
                }
                else if (sec_This > sec_That)
                {
                    return 1;
                }
                else if (sec_This < sec_That)
                {
                    return -1;
                }
                else
                {
                    // Equal times give 0. List.Sort is not stable, so entries that share a start
                    // time may come out in any order.
                    return 0;
                }
            }
        }
        /// <summary>
        /// The start time defaults to midnight; its date part is only a placeholder.
        /// </summary>
        public class SchedulerRepo_DayGroup_TaskGroupProperties
        {           
            public long TaskGroup_Id { get; set; }          
            public string TaskGroup_Name { get; set; }            
            /// <summary>
            /// Used for sorting (Task List)
            /// </summary>
            public DateTime TaskGroup_StartTime { get; set; } = new DateTime(2024, 01, 01, 00, 00, 00);
        }
        /// <summary>
        /// Repeat_Properties is a field that is not created with the schedule and stays null until
        /// assigned. RepeatEnabled and ScheduleOverride start false.
        /// </summary>
        public class SchedulerRepo_Schedule
        {
            public string Subject { get; set; }
            public string Description { get; set; }
            public int Task_Id { get; set; }
            public DateTime Start_DateTime { get; set; }
            public int Duration_Hours { get; set; }
            public int Duration_Minutes { get; set; }

            public Boolean ScheduleOverride { get; set; }
            public Boolean RepeatEnabled { get; set; }

            public SchedulerRepo_Schedule_Repeat_Properties Repeat_Properties;
        }
        /// <summary>
        /// The three repeat variants are fields left null until assigned. Repeat_Mode is a free
        /// string that names which one applies.
        /// </summary>
        public class SchedulerRepo_Schedule_Repeat_Properties
        {

            /// <summary>
            /// 'specificdays' OR 'daily' OR 'weekly'
            /// </summary>
            public string Repeat_Mode { get; set; }
            public DateTime End_DateTime { get; set; }

            public SchedulerRepo_Schedule_Repeat_SpecificDays Repeat_SpecificDays;
            //Days / Weeks
            public SchedulerRepo_Schedule_Repeat_Daily Repeat_Daily;

            public SchedulerRepo_Schedule_Repeat_Weekly Repeat_Weekly;
            //Mon / Tue / Wed  / Thu / Fri / Sat / Sun
        }
        /// <summary>
        /// Repeat_Interval starts at 0 and Day_Coverage starts null.
        /// </summary>
        public class SchedulerRepo_Schedule_Repeat_SpecificDays
        {
            /// <summary>
            /// '<see cref="WeekEnum"/>' OR 'weekdays' OR 'weekends'
            /// </summary>
            public string Day_Coverage { get; set; }
            public int Repeat_Interval { get; set; }
        }
        public class SchedulerRepo_Schedule_Repeat_Daily
        {
            /// <summary>
            /// 'weekdays' OR 'weekends'
            /// </summary>
            public string Day_Coverage { get; set; }
        }
        /// <summary>
        /// Seven independent flags, all false on a new instance, so no day repeats until one is
        /// set.
        /// </summary>
        public class SchedulerRepo_Schedule_Repeat_Weekly
        {
            public Boolean RepeatOnMonday { get; set; }
            public Boolean RepeatOnTuesday { get; set; }
            public Boolean RepeatOnWednesday { get; set; }
            public Boolean RepeatOnThursday { get; set; }
            public Boolean RepeatOnFriday { get; set; }
            public Boolean RepeatOnSaturday { get; set; }
            public Boolean RepeatOnSunday { get; set; }
        }
        /// <summary>
        /// Keeps both a hex code and a color name, each starting empty. The ids start at 0,
        /// DaySchedule_Day starts at Sunday and TaskActionType at Task.
        /// </summary>
        public class SchedulerRepo_Schedule_TagData
        {
            /// <summary>
            /// Hex
            /// </summary>
            public string ColorHex { get; set; } = "";
            /// <summary>
            /// System.Windows.Media Colors
            /// </summary>
            public string ColorString { get; set; } = "";
            public long TaskAction_Id { get; set; }
            //Used for AlternateAppointments (Overrides)
            public long DaySchedule_Id { get; set; }
            public int DaySchedule_WeekNumber { get; set; }
            public DayEnum DaySchedule_Day { get; set; }
            public long Alternate_DayGroup_Id { get; set; }
            public SchedulerRepo_TaskTypes TaskActionType { get; set; }
        }
        /// <summary>
        /// The default span runs from 1 January to 28 January of the current year. Counting both
        /// ends, that is 28 days, the same span as the four Week properties. The year is read at
        /// each construction, so an instance made in a new year gets that year.
        /// </summary>
        public class SchedulerRepo_DaySchedule
        {
            public long DaySchedule_Id { get; set; } = -1;
            public string DaySchedule_Name { get; set; } = "";
            public DateTime DaySchedule_StartDateTime { get; set; } = new DateTime(DateTime.Now.Year, 1, 1);
            public DateTime DaySchedule_EndDateTime { get; set; } = new DateTime(DateTime.Now.Year, 1, 28);
            public Boolean DaySchedule_NoEndDateTime { get; set; } = false;
            public SchedulerRepo_DaySchedule_WeekX DaySchedule_Week1 { get; set; } = new SchedulerRepo_DaySchedule_WeekX();
            public SchedulerRepo_DaySchedule_WeekX DaySchedule_Week2 { get; set; } = new SchedulerRepo_DaySchedule_WeekX();
            public SchedulerRepo_DaySchedule_WeekX DaySchedule_Week3 { get; set; } = new SchedulerRepo_DaySchedule_WeekX();
            public SchedulerRepo_DaySchedule_WeekX DaySchedule_Week4 { get; set; } = new SchedulerRepo_DaySchedule_WeekX();
        }
        /// <summary>
        /// Seven day entries, each created with the week, declared from Sunday to Saturday in
        /// DayEnum order.
        /// </summary>
        public class SchedulerRepo_DaySchedule_WeekX
        {
            public SchedulerRepo_DaySchedule_WeekX_DayProperties Sunday = new SchedulerRepo_DaySchedule_WeekX_DayProperties();
            public SchedulerRepo_DaySchedule_WeekX_DayProperties Monday = new SchedulerRepo_DaySchedule_WeekX_DayProperties();
            public SchedulerRepo_DaySchedule_WeekX_DayProperties Tuesday = new SchedulerRepo_DaySchedule_WeekX_DayProperties();
            public SchedulerRepo_DaySchedule_WeekX_DayProperties Wednesday = new SchedulerRepo_DaySchedule_WeekX_DayProperties();
            public SchedulerRepo_DaySchedule_WeekX_DayProperties Thursday = new SchedulerRepo_DaySchedule_WeekX_DayProperties();
            public SchedulerRepo_DaySchedule_WeekX_DayProperties Friday = new SchedulerRepo_DaySchedule_WeekX_DayProperties();
            public SchedulerRepo_DaySchedule_WeekX_DayProperties Saturday = new SchedulerRepo_DaySchedule_WeekX_DayProperties();
        }
        /// <summary>
        /// WeekNumber and DayGroupId start at -1. Both collections start empty, so skipped dates
        /// and alternate appointments can be added at once.
        /// </summary>
        public class SchedulerRepo_DaySchedule_WeekX_DayProperties
        {
            public String DayName { get; set; } = "";
            public int WeekNumber { get; set; } = -1;
            public long DayGroupId { get; set; } = -1;
            public String DayGroupName { get; set; } = "";
            public ObservableCollection<DateTime> SkippedRecurrences { get; set; } = new ObservableCollection<DateTime>();
            public ObservableCollection<SchedulerRepo_AlternateAppointment> AlternateAppointments { get; set; } = new ObservableCollection<SchedulerRepo_AlternateAppointment>();
        }
        /// <summary>
        /// StartTime and EndTime both default to midnight on 1 January of the current year, which
        /// gives a zero-length span until set. Tag is created with the appointment.
        /// </summary>
        public class SchedulerRepo_AlternateAppointment
        {
            public String AlbeNoType { get; set; } = "";
            public String AlbeNoTaskName { get; set; } = "";
            public String AlbeNoDayName { get; set; } = "";
            public String Subject { get; set; } = "";
            public String Description { get; set; } = "";
            public String CategoryColor { get; set; } = "";
            public String ImageSource { get; set; } = "";
            public DateTime StartTime { get; set; } = new DateTime(DateTime.Now.Year, 1, 1);
            public DateTime EndTime { get; set; } = new DateTime(DateTime.Now.Year, 1, 1);
            public SchedulerRepo_Schedule_TagData Tag { get; set; } = new SchedulerRepo_Schedule_TagData();
        }
        /// <summary>
        /// Pairs a library Appointment with the repository record of it. Both are created with the
        /// set, and this type does not link their contents.
        /// </summary>
        public class SchedulerRepo_AppointmentSet
        {
            public Appointment alternateAppointment { get; set; } = new Appointment();
            public SchedulerRepo_AlternateAppointment schedulerRepo_AlternateAppointment { get; set; } = new SchedulerRepo_AlternateAppointment();
        }


        #region Config Definition

        /// <summary>
        /// A flat struct with three repeated groups for local GPO 1 to 3 (state, active, pulse).
        /// Config_ButtonX holds its Gpo members in the same three-part pattern.
        /// </summary>
        public struct AccessoryCommand_Properties_Struct
        {
            public string btn_command_cmd { get; set; }
            public string btn_command_name { get; set; }
            public string btn_command_statusRequest { get; set; }
            public string btn_command_statusProcess { get; set; }
            public Boolean btn_command_statusUsed { get; set; }
            public string btn_command_execute { get; set; }
            public Boolean btn_command_obeyMasterOverride { get; set; }
            public string localgpo1_state { get; set; }
            public int localgpo1_active { get; set; }
            public int localgpo1_pulse { get; set; }
            public string localgpo2_state { get; set; }
            public int localgpo2_active { get; set; }
            public int localgpo2_pulse { get; set; }
            public string localgpo3_state { get; set; }
            public int localgpo3_active { get; set; }
            public int localgpo3_pulse { get; set; }
            public string level_command_statusRequest { get; set; }
            public string level_command_statusProcess { get; set; }
            public string encoder_command_left { get; set; }
            public string encoder_command_right { get; set; }
            public int btn_activateOutputs { get; set; }
            public int btn_activateChimes { get; set; }
            public int btn_priority { get; set; }
            public string btn_filename { get; set; }
        }

        /// <summary>
        /// Carries a command's address parts as strings plus an optional callback. ValueHandler
        /// takes four index ints and the value text and returns a Boolean. valueHandler is null
        /// unless set, so it must be checked before it is invoked.
        /// </summary>
        public struct CommandHandler
        {
            public delegate Boolean ValueHandler(int sectionX, int groupX, int groupY, int paramX, String value);

            public string operation;
            public string section;
            public string group;
            public string param;
            public string sub;
            public string ssub;
            public string value;
            public ValueHandler valueHandler;
        }

        /// <summary>
        /// Twelve string properties, one per name, all null until set.
        /// </summary>
        public struct Accessory_FirmwareVersions
        {

            public String WP4R { get; set; }           
            public String WPVOL { get; set; }          
            public String WP10 { get; set; }           
            public String WPBT { get; set; }           
            public String ZMPS { get; set; }           
            public String WP4R_EU { get; set; }           
            public String WPVOL_EU { get; set; }           
            public String WP4S { get; set; }           
            public String WP4M { get; set; }    
            public String WP4S_EU { get; set; }           
            public String WP4M_EU { get; set; }           
            public String WPBT_EU { get; set; }       
        }
        public struct Device_Connection
        {
            public Device_Connection_RS232 rs232;
            public Device_Connection_RS485 rs485;
        }
        public struct Device_FrontPanel
        {

            public Device_FrontPanel_Display display;
            public Device_FrontPanel_Enable enable;
        }
        public struct Device_Mode
        {

            public Device_Mode_Status status;
        }
        /// <summary>
        /// Every member is a field, which is what lets ActiveRepository write
        /// device_priority.system.status.activated in one chain. outX is the only array here and is
        /// sized to the output count.
        /// </summary>
        public struct Device_Priority
        {

            public Device_Priority_Masteroverride masterOverride;
            public Device_Priority_SystemWide evacuate;
            public Device_Priority_SystemWide alert;
            public Device_Priority_SystemWide intruder;
            public Device_Priority_Tones tones;
            public Device_Priority_Config config;
            public Device_Priority_OutputSpecific[] outX;
            public Device_Priority_System system;
        }
        /// <summary>
        /// Thirteen Device_Priority_Properties blocks, one per source, all starting with zero
        /// values.
        /// </summary>
        public struct Device_Priority_Config
        {
            public Device_Priority_Properties scheduler_properties;
            public Device_Priority_Properties bell_properties;
            public Device_Priority_Properties chime_properties;
            public Device_Priority_Properties gpi_properties;
            public Device_Priority_Properties paging_properties;
            public Device_Priority_Properties tones_properties;
            public Device_Priority_Properties input1_properties;
            public Device_Priority_Properties input2_properties;
            public Device_Priority_Properties input3_properties;
            public Device_Priority_Properties input4_properties;
            public Device_Priority_Properties input5_properties;
            public Device_Priority_Properties input6_properties;
            public Device_Priority_Properties local_properties;
        }
        public struct Device_Priority_System
        {

            public Device_Priority_System_Status status;
        }
        public struct Device_Task
        {

            public Device_Task_Wallpanel wallpanel;
        }
        public struct External_Ext
        {

            public External_Ext_Pager[] pager;
            public External_Ext_Remote[] remote;
        }
        /// <summary>
        /// mixoutXin is rectangular, [8, MAX_NUM_INPUT]. The count fields are plain ints that start
        /// at 0 and are not tied to the array lengths.
        /// </summary>
        public struct Repository_RetrievalMapper
        {
            public int[] input_in;
            public int[,] mixoutXin;
            public int[] output_in;
            public int[] output_out;
            public int input_in_count;
            public int output_in_count;
            public int output_out_count;
            public int[] mix_count;
        }
        #endregion

        #region MetaData

        #region SOUTH AFRICA
        /// <summary>
        /// All four parts start as empty strings, so a new entry never holds nulls.
        /// </summary>
        public class MetaData_LineFormatType
        {
            public string ShortSerialNum { get; set; } = "";
            public string ButtonIndex { get; set; } = "";
            /// <summary>
            /// 'n' OR 'w_wallpanelid'
            /// </summary>      
            public string Key { get; set; } = "";
            /// <summary>
            /// 'taskid' OR 'taskgroupid'
            /// </summary>      
            public string Value { get; set; } = "";
        }
        /// <summary>
        /// Nesting runs accessory, then button or encoder collections, then a data object holding
        /// TaskId and TaskGroupId, both 0 by default.
        /// </summary>
        public class MetadataRepository
        {
            public ObservableCollection<MetaData_AccessoryX> AccessoryX = new ObservableCollection<MetaData_AccessoryX>();
        }
        public class MetaData_AccessoryX
        {
            public ObservableCollection<MetaData_AccessoryX_Button> AccessoryX_Button = new ObservableCollection<MetaData_AccessoryX_Button>();
            public ObservableCollection<MetaData_AccessoryX_Encoder> AccessoryX_Encoder = new ObservableCollection<MetaData_AccessoryX_Encoder>();
        }
        /// <summary>
        /// The data object is created with the button, so AccessoryX_ButtonX_Data is never null on
        /// a new instance.
        /// </summary>
        public class MetaData_AccessoryX_Button
        {
            public MetaData_AccessoryX_ButtonX_Data AccessoryX_ButtonX_Data { get; set; } = new MetaData_AccessoryX_ButtonX_Data();
        }
        public class MetaData_AccessoryX_ButtonX_Data
        {
            public long TaskId { get; set; }
            public long TaskGroupId { get; set; }
        }
        /// <summary>
        /// The data object is created with the encoder; its two ids start at 0.
        /// </summary>
        public class MetaData_AccessoryX_Encoder
        {
            public MetaData_AcccessoryX_EncoderX_Data AccessoryX_EncoderX_Data { get; set; } = new MetaData_AcccessoryX_EncoderX_Data();
        }
        public class MetaData_AcccessoryX_EncoderX_Data
        {
            public long TaskId { get; set; }
            public long TaskGroupId { get; set; }
        }
        #endregion

        #region CALIFORNIA      
        /// <summary>
        /// Each wrapper creates its single inner object on construction.
        /// </summary>
        public class Config_Button
        {
            public Config_ButtonX Btn = new Config_ButtonX();
        }
        public class Config_Led
        {
            public Config_LedX Led = new Config_LedX();
        }
        public class Config_Encoder
        {
            public Config_EncoderX Encoder = new Config_EncoderX();
        }
        /// <summary>
        /// The text fields start empty and the three ints start at 0.
        /// </summary>
        public class Config_Version
        {
            public string UIVersion { get; set; } = "";
            public string DeviceName { get; set; } = "";
            public string SerialNumber { get; set; } = "";
            public string AppVersion { get; set; } = "";
            public string Bootloader { get; set; } = "";
            public string ModelName { get; set; } = "";
            public int AccJSONVersion { get; set; }
            public int ConfigVersionNumber { get; set; }
            public int TabIndex { get; set; }
        }
        /// <summary>
        /// BtnNum starts at -1, while StatusUsed and ObeyMasterOverride start true. Command starts
        /// as an empty list.
        /// </summary>
        public class Config_ButtonX
        {
            public Boolean Used { get; set; }
            public Boolean Repeat { get; set; }
            public int RepeatDelay { get; set; }
            public int BtnNum { get; set; } = -1;
            public Boolean StatusUsed { get; set; } = true;
            public Boolean ObeyMasterOverride { get; set; } = true;
            public string Cmd { get; set; } = "";
            public List<string> Command { get; set; } = new List<string>();
            /// <summary>
            /// [JsonIgnore] makes Newtonsoft.Json skip each of these nine Gpo members when writing
            /// and reading. A button loaded from JSON keeps the defaults set here: empty names,
            /// active 1 and pulse 300.
            /// </summary>
            [JsonIgnore]
            public string Gpo1 { get; set; } = "";
            [JsonIgnore]
            public int Gpo1Active { get; set; } = 1;
            [JsonIgnore]
            public int Gpo1Pulse { get; set; } = 300;
            [JsonIgnore]
            public string Gpo2 { get; set; } = "";
            [JsonIgnore]
            public int Gpo2Active { get; set; } = 1;
            [JsonIgnore]
            public int Gpo2Pulse { get; set; } = 300;
            [JsonIgnore]
            public string Gpo3 { get; set; } = "";
            [JsonIgnore]
            public int Gpo3Active { get; set; } = 1;
            [JsonIgnore]
            public int Gpo3Pulse { get; set; } = 300;
            /// <summary>
            /// Zones, Chime and Priority are serialized again after the ignored Gpo members and
            /// start at 0. Filename starts empty.
            /// </summary>
            public int Zones { get; set; }
            public int Chime { get; set; }
            public int Priority { get; set; }
            public string Filename { get; set; } = "";
        }
        /// <summary>
        /// Used starts false and both commands start as empty strings.
        /// </summary>
        public class Config_EncoderX
        {
            public Boolean Used { get; set; }
            public string CommandLeft { get; set; } = "";
            public string CommandRight { get; set; } = "";
        }
        /// <summary>
        /// LedNum starts at -1, and StatusUsed starts false here, unlike Config_ButtonX, where it
        /// starts true.
        /// </summary>
        public class Config_LedX
        {
            public Boolean StatusUsed { get; set; }
            public int LedNum { get; set; } = -1;
            public string StatusRequest { get; set; } = "";
            public string StatusProcess { get; set; } = "";
        }
        #endregion
        #endregion
    }
}
