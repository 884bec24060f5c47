using EWSoftware.PDI.Data;
using IO.Swagger.Model;
using System.Data.SqlTypes;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using RallaRex.Common;
using RallaRex.Helper;
using RallaRex.ObservableCollections;
using RallaRex.Repository;
using RallaRex.Repository.RepoConfig;
using RallaRex.SubWindows;

namespace RallaRex.Usercontrols
{
    public partial class RemoteWindow_TabItem : UserControl
    {
        /// <summary>
        /// The public and private fields below are declared without initializers, so each one stays
        /// null until other code in this partial class assigns it.
        /// </summary>
        public FileStorageWindow fsWindow;
        public NameChangeWindow DeviceNameChangeWindow;
        public AlertPopupWindow dialog_alertpopupbox;
        public PromptPopupWindow popupDialogBox;
        public WPBTSerialNumberWindow WPBTSerialNumberBox;
        /// <summary>
        /// This holds the data context for the tab. It is kept apart from the named screen elements
        /// that follow.
        /// </summary>
        public UserDataContext_RemoteWindow userDataContext;
        private WallPanelGPOSettingsWindow wallPanelGPOSettingsWindow;
        private Accessory_FirmwareVersions accessory_firmwareVersions;
        /// <summary>
        /// This records which remote type the tab is showing. Each type has its own grid below (10
        /// buttons, 4 buttons with volume, rotary volume, WP4S, WP4M and their EU forms).
        /// </summary>
        public RemoteControlEnumType ActiveRemoteControlType;
        /// <summary>
        /// This is the position of this tab in its parent. It is a plain int with no range enforced
        /// here, so code that indexes with it must check the bounds.
        /// </summary>
        public int tabItem_index;
        /// <summary>
        /// These two flags default to false, like any bool field, until they are set.
        /// </summary>
        public bool sendIdentifyCmdOffFlag;
        public bool checkFirmwareUpdateFlag;
        /// <summary>
        /// A DispatcherTimer raises Tick on the thread that owns its dispatcher, so pairingVideo
        /// can be touched from its handler without marshalling.
        /// </summary>
        private DispatcherTimer pairingVideoStartTimer;

        /// <summary>
        /// The internal fields from here on are named screen elements. Code refers to them by these
        /// exact names, so renaming one means changing every reference to it.
        /// </summary>
        internal RemoteWindow_TabItem remotewindowtabitem_uc;
        /// <summary>
        /// This header block is shared by all remote types: name editing, online status, identify
        /// toggle, disconnect, new device and GPO settings.
        /// </summary>
        internal Grid grid_controlX_device;
        internal Button button_controlX_device_name;
        internal TextBox textbox_controlX_device_name;
        internal TextBlock online_status;
        internal ToggleSwitch.HorizontalToggleSwitch toggle_identify;
        internal Button button_controlX_disconnect;
        internal Button button_controlX_new_device;
        internal Button button_GPO_settings;
        internal TextBlock save_warning;
        /// <summary>
        /// These hold the identity fields read back from the paired panel: type, serial, boot,
        /// model and app versions.
        /// </summary>
        internal Grid grid_remoteStationInfo;
        internal Label label_controlX_type;
        internal TextBlock textBlock_controlX_Serial;
        internal TextBlock textBlock_controlX_Boot;
        internal TextBlock textBlock_controlX_Model;
        internal TextBlock textBlock_controlX_App;
        /// <summary>
        /// These are the Bluetooth settings: name, PIN, timeout and the PIN, pairing-mode and
        /// phone-calling toggles. The two radio buttons choose between the always-forget and
        /// remember-devices modes. A second copy with the _WPBT_EU suffix appears further down, and
        /// code that reads or writes one copy must handle the other too.
        /// </summary>
        internal Grid grid_control_Bluetooth;
        internal TextBox textbox_bluetoothName;
        internal TextBox textbox_bluetoothPIN;
        /// <summary>
        /// DoubleUpDown holds a nullable double, so code that reads the timeout must allow for an
        /// empty value.
        /// </summary>
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_TimeoutPeriod;
        internal ToggleSwitch.HorizontalToggleSwitch toggle_requirePIN;
        internal ToggleSwitch.HorizontalToggleSwitch toggle_pairingMode;
        internal ToggleSwitch.HorizontalToggleSwitch toggle_supportPhoneCalling;
        internal RadioButton radioButton_mode_alwaysforget;
        internal RadioButton radioButton_mode_rememberdevices;

        /// <summary>
        /// Each of the ten buttons repeats the same group: a grid around a ComboBox, a Menu and a
        /// TextBox for the assignment, and a grid of eight enable buttons. Code that loops over
        /// buttons must keep the same numbering, from 1 to 10 for buttons and from 1 to 8 for
        /// enables.
        /// </summary>
        internal Grid grid_control_10Buttons;
        /// <summary>
        /// This is button 1's group. Every later button keeps the same member order and changes
        /// only the number in the name.
        /// </summary>
        internal Grid grid_comboBox_remote_10Buttons_button1;
        internal ComboBox comboBox_remote_10Buttons_button1;
        internal Menu menu_remote_10Buttons_button1;
        internal TextBox textBox_remote_10Buttons_button1;
        internal Grid grid_remote_10Buttons_button1;
        internal Button button_remote_10Buttons_button1_enable1;
        internal Button button_remote_10Buttons_button1_enable2;
        internal Button button_remote_10Buttons_button1_enable3;
        internal Button button_remote_10Buttons_button1_enable4;
        internal Button button_remote_10Buttons_button1_enable5;
        internal Button button_remote_10Buttons_button1_enable6;
        internal Button button_remote_10Buttons_button1_enable7;
        internal Button button_remote_10Buttons_button1_enable8;
        internal Grid grid_comboBox_remote_10Buttons_button2;
        internal ComboBox comboBox_remote_10Buttons_button2;
        internal Menu menu_remote_10Buttons_button2;
        internal TextBox textBox_remote_10Buttons_button2;
        internal Grid grid_remote_10Buttons_button2;
        internal Button button_remote_10Buttons_button2_enable1;
        internal Button button_remote_10Buttons_button2_enable2;
        internal Button button_remote_10Buttons_button2_enable3;
        internal Button button_remote_10Buttons_button2_enable4;
        internal Button button_remote_10Buttons_button2_enable5;
        internal Button button_remote_10Buttons_button2_enable6;
        internal Button button_remote_10Buttons_button2_enable7;
        internal Button button_remote_10Buttons_button2_enable8;
        internal Grid grid_comboBox_remote_10Buttons_button3;
        internal ComboBox comboBox_remote_10Buttons_button3;
        internal Menu menu_remote_10Buttons_button3;
        internal TextBox textBox_remote_10Buttons_button3;
        internal Grid grid_remote_10Buttons_button3;
        internal Button button_remote_10Buttons_button3_enable1;
        internal Button button_remote_10Buttons_button3_enable2;
        internal Button button_remote_10Buttons_button3_enable3;
        internal Button button_remote_10Buttons_button3_enable4;
        internal Button button_remote_10Buttons_button3_enable5;
        internal Button button_remote_10Buttons_button3_enable6;
        internal Button button_remote_10Buttons_button3_enable7;
        internal Button button_remote_10Buttons_button3_enable8;
        internal Grid grid_comboBox_remote_10Buttons_button4;
        internal ComboBox comboBox_remote_10Buttons_button4;
        internal Menu menu_remote_10Buttons_button4;
        internal TextBox textBox_remote_10Buttons_button4;
        internal Grid grid_remote_10Buttons_button4;
        internal Button button_remote_10Buttons_button4_enable1;
        internal Button button_remote_10Buttons_button4_enable2;
        internal Button button_remote_10Buttons_button4_enable3;
        internal Button button_remote_10Buttons_button4_enable4;
        internal Button button_remote_10Buttons_button4_enable5;
        internal Button button_remote_10Buttons_button4_enable6;
        internal Button button_remote_10Buttons_button4_enable7;
        internal Button button_remote_10Buttons_button4_enable8;
        internal Grid grid_comboBox_remote_10Buttons_button5;
        internal ComboBox comboBox_remote_10Buttons_button5;
        internal Menu menu_remote_10Buttons_button5;
        internal TextBox textBox_remote_10Buttons_button5;
        internal Grid grid_remote_10Buttons_button5;
        internal Button button_remote_10Buttons_button5_enable1;
        internal Button button_remote_10Buttons_button5_enable2;
        internal Button button_remote_10Buttons_button5_enable3;
        internal Button button_remote_10Buttons_button5_enable4;
        internal Button button_remote_10Buttons_button5_enable5;
        internal Button button_remote_10Buttons_button5_enable6;
        internal Button button_remote_10Buttons_button5_enable7;
        internal Button button_remote_10Buttons_button5_enable8;
        internal Grid grid_comboBox_remote_10Buttons_button6;
        internal ComboBox comboBox_remote_10Buttons_button6;
        internal Menu menu_remote_10Buttons_button6;
        internal TextBox textBox_remote_10Buttons_button6;
        internal Grid grid_remote_10Buttons_button6;
        internal Button button_remote_10Buttons_button6_enable1;
        internal Button button_remote_10Buttons_button6_enable2;
        internal Button button_remote_10Buttons_button6_enable3;
        internal Button button_remote_10Buttons_button6_enable4;
        internal Button button_remote_10Buttons_button6_enable5;
        internal Button button_remote_10Buttons_button6_enable6;
        internal Button button_remote_10Buttons_button6_enable7;
        internal Button button_remote_10Buttons_button6_enable8;
        internal Grid grid_comboBox_remote_10Buttons_button7;
        internal ComboBox comboBox_remote_10Buttons_button7;
        internal Menu menu_remote_10Buttons_button7;
        internal TextBox textBox_remote_10Buttons_button7;
        internal Grid grid_remote_10Buttons_button7;
        internal Button button_remote_10Buttons_button7_enable1;
        internal Button button_remote_10Buttons_button7_enable2;
        internal Button button_remote_10Buttons_button7_enable3;
        internal Button button_remote_10Buttons_button7_enable4;
        internal Button button_remote_10Buttons_button7_enable5;
        internal Button button_remote_10Buttons_button7_enable6;
        internal Button button_remote_10Buttons_button7_enable7;
        internal Button button_remote_10Buttons_button7_enable8;
        internal Grid grid_comboBox_remote_10Buttons_button8;
        internal ComboBox comboBox_remote_10Buttons_button8;
        internal Menu menu_remote_10Buttons_button8;
        internal TextBox textBox_remote_10Buttons_button8;
        internal Grid grid_remote_10Buttons_button8;
        internal Button button_remote_10Buttons_button8_enable1;
        internal Button button_remote_10Buttons_button8_enable2;
        internal Button button_remote_10Buttons_button8_enable3;
        internal Button button_remote_10Buttons_button8_enable4;
        internal Button button_remote_10Buttons_button8_enable5;
        internal Button button_remote_10Buttons_button8_enable6;
        internal Button button_remote_10Buttons_button8_enable7;
        internal Button button_remote_10Buttons_button8_enable8;
        internal Grid grid_comboBox_remote_10Buttons_button9;
        internal ComboBox comboBox_remote_10Buttons_button9;
        internal Menu menu_remote_10Buttons_button9;
        internal TextBox textBox_remote_10Buttons_button9;
        internal Grid grid_remote_10Buttons_button9;
        internal Button button_remote_10Buttons_button9_enable1;
        internal Button button_remote_10Buttons_button9_enable2;
        internal Button button_remote_10Buttons_button9_enable3;
        internal Button button_remote_10Buttons_button9_enable4;
        internal Button button_remote_10Buttons_button9_enable5;
        internal Button button_remote_10Buttons_button9_enable6;
        internal Button button_remote_10Buttons_button9_enable7;
        internal Button button_remote_10Buttons_button9_enable8;
        internal Grid grid_comboBox_remote_10Buttons_button10;
        internal ComboBox comboBox_remote_10Buttons_button10;
        internal Menu menu_remote_10Buttons_button10;
        internal TextBox textBox_remote_10Buttons_button10;
        internal Grid grid_remote_10Buttons_button10;
        internal Button button_remote_10Buttons_button10_enable1;
        internal Button button_remote_10Buttons_button10_enable2;
        internal Button button_remote_10Buttons_button10_enable3;
        internal Button button_remote_10Buttons_button10_enable4;
        internal Button button_remote_10Buttons_button10_enable5;
        internal Button button_remote_10Buttons_button10_enable6;
        internal Button button_remote_10Buttons_button10_enable7;
        internal Button button_remote_10Buttons_button10_enable8;

        /// <summary>
        /// This layout has four buttons with the same eight-enable group, plus one rotary
        /// assignment.
        /// </summary>
        internal Grid grid_control_4ButtonsWithVol;
        internal Grid grid_comboBox_remote_4ButtonsWithVol_button1;
        internal ComboBox comboBox_remote_4ButtonsWithVol_button1;
        internal Menu menu_remote_4ButtonsWithVol_button1;
        internal TextBox textBox_remote_4ButtonsWithVol_button1;
        internal Grid grid_remote_4ButtonsWithVol_button1;
        internal Button button_remote_4ButtonsWithVol_button1_enable1;
        internal Button button_remote_4ButtonsWithVol_button1_enable2;
        internal Button button_remote_4ButtonsWithVol_button1_enable3;
        internal Button button_remote_4ButtonsWithVol_button1_enable4;
        internal Button button_remote_4ButtonsWithVol_button1_enable5;
        internal Button button_remote_4ButtonsWithVol_button1_enable6;
        internal Button button_remote_4ButtonsWithVol_button1_enable7;
        internal Button button_remote_4ButtonsWithVol_button1_enable8;
        internal Grid grid_comboBox_remote_4ButtonsWithVol_button2;
        internal ComboBox comboBox_remote_4ButtonsWithVol_button2;
        internal Menu menu_remote_4ButtonsWithVol_button2;
        internal TextBox textBox_remote_4ButtonsWithVol_button2;
        internal Grid grid_remote_4ButtonsWithVol_button2;
        internal Button button_remote_4ButtonsWithVol_button2_enable1;
        internal Button button_remote_4ButtonsWithVol_button2_enable2;
        internal Button button_remote_4ButtonsWithVol_button2_enable3;
        internal Button button_remote_4ButtonsWithVol_button2_enable4;
        internal Button button_remote_4ButtonsWithVol_button2_enable5;
        internal Button button_remote_4ButtonsWithVol_button2_enable6;
        internal Button button_remote_4ButtonsWithVol_button2_enable7;
        internal Button button_remote_4ButtonsWithVol_button2_enable8;
        internal Grid grid_comboBox_remote_4ButtonsWithVol_button3;
        internal ComboBox comboBox_remote_4ButtonsWithVol_button3;
        internal Menu menu_remote_4ButtonsWithVol_button3;
        internal TextBox textBox_remote_4ButtonsWithVol_button3;
        internal Grid grid_remote_4ButtonsWithVol_button3;
        internal Button button_remote_4ButtonsWithVol_button3_enable1;
        internal Button button_remote_4ButtonsWithVol_button3_enable2;
        internal Button button_remote_4ButtonsWithVol_button3_enable3;
        internal Button button_remote_4ButtonsWithVol_button3_enable4;
        internal Button button_remote_4ButtonsWithVol_button3_enable5;
        internal Button button_remote_4ButtonsWithVol_button3_enable6;
        internal Button button_remote_4ButtonsWithVol_button3_enable7;
        internal Button button_remote_4ButtonsWithVol_button3_enable8;
        internal Grid grid_comboBox_remote_4ButtonsWithVol_button4;
        internal ComboBox comboBox_remote_4ButtonsWithVol_button4;
        internal Menu menu_remote_4ButtonsWithVol_button4;
        internal TextBox textBox_remote_4ButtonsWithVol_button4;
        internal Grid grid_remote_4ButtonsWithVol_button4;
        internal Button button_remote_4ButtonsWithVol_button4_enable1;
        internal Button button_remote_4ButtonsWithVol_button4_enable2;
        internal Button button_remote_4ButtonsWithVol_button4_enable3;
        internal Button button_remote_4ButtonsWithVol_button4_enable4;
        internal Button button_remote_4ButtonsWithVol_button4_enable5;
        internal Button button_remote_4ButtonsWithVol_button4_enable6;
        internal Button button_remote_4ButtonsWithVol_button4_enable7;
        internal Button button_remote_4ButtonsWithVol_button4_enable8;
        /// <summary>
        /// The rotary control has only the grid, ComboBox, Menu and TextBox. It has no enable grid
        /// or enable buttons, so code shared with button groups must not expect them.
        /// </summary>
        internal Grid grid_comboBox_remote_4ButtonsWithVol_rotary;
        internal ComboBox comboBox_remote_4ButtonsWithVol_rotary;
        internal Menu menu_remote_4ButtonsWithVol_rotary;
        internal TextBox textBox_remote_4ButtonsWithVol_rotary;

        /// <summary>
        /// This is the volume-only layout. It has a single rotary assignment with the same four
        /// members as the rotary above.
        /// </summary>
        internal Grid grid_control_RotaryVol;
        internal Grid grid_comboBox_remote_VolRotary_rotary;
        internal ComboBox comboBox_remote_VolRotary_rotary;
        internal Menu menu_remote_VolRotary_rotary;
        internal TextBox textBox_remote_VolRotary_rotary;

        /// <summary>
        /// The WP4S and WP4M layouts each have four buttons with eight enables apiece. The model
        /// tag comes at the end of each name, after the enable number.
        /// </summary>
        internal Grid grid_control_4Buttons_WP4S;
        internal Grid grid_comboBox_remote_4Buttons_button1_WP4S;
        internal ComboBox comboBox_remote_4Buttons_button1_WP4S;
        internal Menu menu_remote_4Buttons_button1_WP4S;
        internal TextBox textBox_remote_4Buttons_button1_WP4S;
        internal Grid grid_remote_4Buttons_button1_WP4S;
        internal Button button_remote_4Buttons_button1_enable1_WP4S;
        internal Button button_remote_4Buttons_button1_enable2_WP4S;
        internal Button button_remote_4Buttons_button1_enable3_WP4S;
        internal Button button_remote_4Buttons_button1_enable4_WP4S;
        internal Button button_remote_4Buttons_button1_enable5_WP4S;
        internal Button button_remote_4Buttons_button1_enable6_WP4S;
        internal Button button_remote_4Buttons_button1_enable7_WP4S;
        internal Button button_remote_4Buttons_button1_enable8_WP4S;
        internal Grid grid_comboBox_remote_4Buttons_button2_WP4S;
        internal ComboBox comboBox_remote_4Buttons_button2_WP4S;
        internal Menu menu_remote_4Buttons_button2_WP4S;
        internal TextBox textBox_remote_4Buttons_button2_WP4S;
        internal Grid grid_remote_4Buttons_button2_WP4S;
        internal Button button_remote_4Buttons_button2_enable1_WP4S;
        internal Button button_remote_4Buttons_button2_enable2_WP4S;
        internal Button button_remote_4Buttons_button2_enable3_WP4S;
        internal Button button_remote_4Buttons_button2_enable4_WP4S;
        internal Button button_remote_4Buttons_button2_enable5_WP4S;
        internal Button button_remote_4Buttons_button2_enable6_WP4S;
        internal Button button_remote_4Buttons_button2_enable7_WP4S;
        internal Button button_remote_4Buttons_button2_enable8_WP4S;
        internal Grid grid_comboBox_remote_4Buttons_button3_WP4S;
        internal ComboBox comboBox_remote_4Buttons_button3_WP4S;
        internal Menu menu_remote_4Buttons_button3_WP4S;
        internal TextBox textBox_remote_4Buttons_button3_WP4S;
        internal Grid grid_remote_4Buttons_button3_WP4S;
        internal Button button_remote_4Buttons_button3_enable1_WP4S;
        internal Button button_remote_4Buttons_button3_enable2_WP4S;
        internal Button button_remote_4Buttons_button3_enable3_WP4S;
        internal Button button_remote_4Buttons_button3_enable4_WP4S;
        internal Button button_remote_4Buttons_button3_enable5_WP4S;
        internal Button button_remote_4Buttons_button3_enable6_WP4S;
        internal Button button_remote_4Buttons_button3_enable7_WP4S;
        internal Button button_remote_4Buttons_button3_enable8_WP4S;
        internal Grid grid_comboBox_remote_4Buttons_button4_WP4S;
        internal ComboBox comboBox_remote_4Buttons_button4_WP4S;
        internal Menu menu_remote_4Buttons_button4_WP4S;
        internal TextBox textBox_remote_4Buttons_button4_WP4S;
        internal Grid grid_remote_4Buttons_button4_WP4S;
        internal Button button_remote_4Buttons_button4_enable1_WP4S;
        internal Button button_remote_4Buttons_button4_enable2_WP4S;
        internal Button button_remote_4Buttons_button4_enable3_WP4S;
        internal Button button_remote_4Buttons_button4_enable4_WP4S;
        internal Button button_remote_4Buttons_button4_enable5_WP4S;
        internal Button button_remote_4Buttons_button4_enable6_WP4S;
        internal Button button_remote_4Buttons_button4_enable7_WP4S;
        internal Button button_remote_4Buttons_button4_enable8_WP4S;

        /// <summary>
        /// This block matches the WP4S block member for member, with WP4M in place of WP4S.
        /// </summary>
        internal Grid grid_control_4Buttons_WP4M;
        internal Grid grid_comboBox_remote_4Buttons_button1_WP4M;
        internal ComboBox comboBox_remote_4Buttons_button1_WP4M;
        internal Menu menu_remote_4Buttons_button1_WP4M;
        internal TextBox textBox_remote_4Buttons_button1_WP4M;
        internal Grid grid_remote_4Buttons_button1_WP4M;
        internal Button button_remote_4Buttons_button1_enable1_WP4M;
        internal Button button_remote_4Buttons_button1_enable2_WP4M;
        internal Button button_remote_4Buttons_button1_enable3_WP4M;
        internal Button button_remote_4Buttons_button1_enable4_WP4M;
        internal Button button_remote_4Buttons_button1_enable5_WP4M;
        internal Button button_remote_4Buttons_button1_enable6_WP4M;
        internal Button button_remote_4Buttons_button1_enable7_WP4M;
        internal Button button_remote_4Buttons_button1_enable8_WP4M;
        internal Grid grid_comboBox_remote_4Buttons_button2_WP4M;
        internal ComboBox comboBox_remote_4Buttons_button2_WP4M;
        internal Menu menu_remote_4Buttons_button2_WP4M;
        internal TextBox textBox_remote_4Buttons_button2_WP4M;
        internal Grid grid_remote_4Buttons_button2_WP4M;
        internal Button button_remote_4Buttons_button2_enable1_WP4M;
        internal Button button_remote_4Buttons_button2_enable2_WP4M;
        internal Button button_remote_4Buttons_button2_enable3_WP4M;
        internal Button button_remote_4Buttons_button2_enable4_WP4M;
        internal Button button_remote_4Buttons_button2_enable5_WP4M;
        internal Button button_remote_4Buttons_button2_enable6_WP4M;
        internal Button button_remote_4Buttons_button2_enable7_WP4M;
        internal Button button_remote_4Buttons_button2_enable8_WP4M;
        internal Grid grid_comboBox_remote_4Buttons_button3_WP4M;
        internal ComboBox comboBox_remote_4Buttons_button3_WP4M;
        internal Menu menu_remote_4Buttons_button3_WP4M;
        internal TextBox textBox_remote_4Buttons_button3_WP4M;
        internal Grid grid_remote_4Buttons_button3_WP4M;
        internal Button button_remote_4Buttons_button3_enable1_WP4M;
        internal Button button_remote_4Buttons_button3_enable2_WP4M;
        internal Button button_remote_4Buttons_button3_enable3_WP4M;
        internal Button button_remote_4Buttons_button3_enable4_WP4M;
        internal Button button_remote_4Buttons_button3_enable5_WP4M;
        internal Button button_remote_4Buttons_button3_enable6_WP4M;
        internal Button button_remote_4Buttons_button3_enable7_WP4M;
        internal Button button_remote_4Buttons_button3_enable8_WP4M;
        internal Grid grid_comboBox_remote_4Buttons_button4_WP4M;
        internal ComboBox comboBox_remote_4Buttons_button4_WP4M;
        internal Menu menu_remote_4Buttons_button4_WP4M;
        internal TextBox textBox_remote_4Buttons_button4_WP4M;
        internal Grid grid_remote_4Buttons_button4_WP4M;
        internal Button button_remote_4Buttons_button4_enable1_WP4M;
        internal Button button_remote_4Buttons_button4_enable2_WP4M;
        internal Button button_remote_4Buttons_button4_enable3_WP4M;
        internal Button button_remote_4Buttons_button4_enable4_WP4M;
        internal Button button_remote_4Buttons_button4_enable5_WP4M;
        internal Button button_remote_4Buttons_button4_enable6_WP4M;
        internal Button button_remote_4Buttons_button4_enable7_WP4M;
        internal Button button_remote_4Buttons_button4_enable8_WP4M;

        /// <summary>
        /// The _EU blocks from here down mirror the earlier layouts one to one, with the _EU suffix
        /// added. A change to one layout should be made to its _EU twin as well.
        /// </summary>
        internal Grid grid_control_Bluetooth_WPBT_EU;
        internal TextBox textbox_bluetoothName_WPBT_EU;
        internal TextBox textbox_bluetoothPIN_WPBT_EU;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_TimeoutPeriod_WPBT_EU;
        internal ToggleSwitch.HorizontalToggleSwitch toggle_requirePIN_WPBT_EU;
        internal ToggleSwitch.HorizontalToggleSwitch toggle_pairingMode_WPBT_EU;
        internal ToggleSwitch.HorizontalToggleSwitch toggle_supportPhoneCalling_WPBT_EU;
        internal RadioButton radioButton_mode_alwaysforget_WPBT_EU;
        internal RadioButton radioButton_mode_rememberdevices_WPBT_EU;

        /// <summary>
        /// This is the EU form of the four-buttons-with-volume layout. Its member names also carry
        /// WP4R.
        /// </summary>
        internal Grid grid_control_4ButtonsWithVol_WP4R_EU;
        internal Grid grid_comboBox_remote_4ButtonsWithVol_button1_WP4R_EU;
        internal ComboBox comboBox_remote_4ButtonsWithVol_button1_WP4R_EU;
        internal Menu menu_remote_4ButtonsWithVol_button1_WP4R_EU;
        internal TextBox textBox_remote_4ButtonsWithVol_button1_WP4R_EU;
        internal Grid grid_remote_4ButtonsWithVol_button1_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button1_enable1_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button1_enable2_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button1_enable3_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button1_enable4_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button1_enable5_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button1_enable6_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button1_enable7_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button1_enable8_WP4R_EU;
        internal Grid grid_comboBox_remote_4ButtonsWithVol_button2_WP4R_EU;
        internal ComboBox comboBox_remote_4ButtonsWithVol_button2_WP4R_EU;
        internal Menu menu_remote_4ButtonsWithVol_button2_WP4R_EU;
        internal TextBox textBox_remote_4ButtonsWithVol_button2_WP4R_EU;
        internal Grid grid_remote_4ButtonsWithVol_button2_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button2_enable1_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button2_enable2_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button2_enable3_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button2_enable4_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button2_enable5_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button2_enable6_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button2_enable7_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button2_enable8_WP4R_EU;
        internal Grid grid_comboBox_remote_4ButtonsWithVol_button3_WP4R_EU;
        internal ComboBox comboBox_remote_4ButtonsWithVol_button3_WP4R_EU;
        internal Menu menu_remote_4ButtonsWithVol_button3_WP4R_EU;
        internal TextBox textBox_remote_4ButtonsWithVol_button3_WP4R_EU;
        internal Grid grid_remote_4ButtonsWithVol_button3_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button3_enable1_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button3_enable2_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button3_enable3_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button3_enable4_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button3_enable5_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button3_enable6_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button3_enable7_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button3_enable8_WP4R_EU;
        internal Grid grid_comboBox_remote_4ButtonsWithVol_button4_WP4R_EU;
        internal ComboBox comboBox_remote_4ButtonsWithVol_button4_WP4R_EU;
        internal Menu menu_remote_4ButtonsWithVol_button4_WP4R_EU;
        internal TextBox textBox_remote_4ButtonsWithVol_button4_WP4R_EU;
        internal Grid grid_remote_4ButtonsWithVol_button4_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button4_enable1_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button4_enable2_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button4_enable3_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button4_enable4_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button4_enable5_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button4_enable6_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button4_enable7_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button4_enable8_WP4R_EU;
        internal Grid grid_comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU;
        internal ComboBox comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU;
        internal Menu menu_remote_4ButtonsWithVol_rotary_WP4R_EU;
        internal TextBox textBox_remote_4ButtonsWithVol_rotary_WP4R_EU;

        /// <summary>
        /// This is the EU form of the rotary-volume layout. Its member names also carry WPVOL.
        /// </summary>
        internal Grid grid_control_RotaryVol_WPVOL_EU;
        internal Grid grid_comboBox_remote_VolRotary_rotary_WPVOL_EU;
        internal ComboBox comboBox_remote_VolRotary_rotary_WPVOL_EU;
        internal Menu menu_remote_VolRotary_rotary_WPVOL_EU;
        internal TextBox textBox_remote_VolRotary_rotary_WPVOL_EU;

        /// <summary>
        /// This is the EU form of the WP4S layout. The suffix order is _WP4S_EU.
        /// </summary>
        internal Grid grid_control_4Buttons_WP4S_EU;
        internal Grid grid_comboBox_remote_4Buttons_button1_WP4S_EU;
        internal ComboBox comboBox_remote_4Buttons_button1_WP4S_EU;
        internal Menu menu_remote_4Buttons_button1_WP4S_EU;
        internal TextBox textBox_remote_4Buttons_button1_WP4S_EU;
        internal Grid grid_remote_4Buttons_button1_WP4S_EU;
        internal Button button_remote_4Buttons_button1_enable1_WP4S_EU;
        internal Button button_remote_4Buttons_button1_enable2_WP4S_EU;
        internal Button button_remote_4Buttons_button1_enable3_WP4S_EU;
        internal Button button_remote_4Buttons_button1_enable4_WP4S_EU;
        internal Button button_remote_4Buttons_button1_enable5_WP4S_EU;
        internal Button button_remote_4Buttons_button1_enable6_WP4S_EU;
        internal Button button_remote_4Buttons_button1_enable7_WP4S_EU;
        internal Button button_remote_4Buttons_button1_enable8_WP4S_EU;
        internal Grid grid_comboBox_remote_4Buttons_button2_WP4S_EU;
        internal ComboBox comboBox_remote_4Buttons_button2_WP4S_EU;
        internal Menu menu_remote_4Buttons_button2_WP4S_EU;
        internal TextBox textBox_remote_4Buttons_button2_WP4S_EU;
        internal Grid grid_remote_4Buttons_button2_WP4S_EU;
        internal Button button_remote_4Buttons_button2_enable1_WP4S_EU;
        internal Button button_remote_4Buttons_button2_enable2_WP4S_EU;
        internal Button button_remote_4Buttons_button2_enable3_WP4S_EU;
        internal Button button_remote_4Buttons_button2_enable4_WP4S_EU;
        internal Button button_remote_4Buttons_button2_enable5_WP4S_EU;
        internal Button button_remote_4Buttons_button2_enable6_WP4S_EU;
        internal Button button_remote_4Buttons_button2_enable7_WP4S_EU;
        internal Button button_remote_4Buttons_button2_enable8_WP4S_EU;
        internal Grid grid_comboBox_remote_4Buttons_button3_WP4S_EU;
        internal ComboBox comboBox_remote_4Buttons_button3_WP4S_EU;
        internal Menu menu_remote_4Buttons_button3_WP4S_EU;
        internal TextBox textBox_remote_4Buttons_button3_WP4S_EU;
        internal Grid grid_remote_4Buttons_button3_WP4S_EU;
        internal Button button_remote_4Buttons_button3_enable1_WP4S_EU;
        internal Button button_remote_4Buttons_button3_enable2_WP4S_EU;
        internal Button button_remote_4Buttons_button3_enable3_WP4S_EU;
        internal Button button_remote_4Buttons_button3_enable4_WP4S_EU;
        internal Button button_remote_4Buttons_button3_enable5_WP4S_EU;
        internal Button button_remote_4Buttons_button3_enable6_WP4S_EU;
        internal Button button_remote_4Buttons_button3_enable7_WP4S_EU;
        internal Button button_remote_4Buttons_button3_enable8_WP4S_EU;
        internal Grid grid_comboBox_remote_4Buttons_button4_WP4S_EU;
        internal ComboBox comboBox_remote_4Buttons_button4_WP4S_EU;
        internal Menu menu_remote_4Buttons_button4_WP4S_EU;
        internal TextBox textBox_remote_4Buttons_button4_WP4S_EU;
        internal Grid grid_remote_4Buttons_button4_WP4S_EU;
        internal Button button_remote_4Buttons_button4_enable1_WP4S_EU;
        internal Button button_remote_4Buttons_button4_enable2_WP4S_EU;
        internal Button button_remote_4Buttons_button4_enable3_WP4S_EU;
        internal Button button_remote_4Buttons_button4_enable4_WP4S_EU;
        internal Button button_remote_4Buttons_button4_enable5_WP4S_EU;
        internal Button button_remote_4Buttons_button4_enable6_WP4S_EU;
        internal Button button_remote_4Buttons_button4_enable7_WP4S_EU;
        internal Button button_remote_4Buttons_button4_enable8_WP4S_EU;

        /// <summary>
        /// This is the EU form of the WP4M layout. The suffix order is _WP4M_EU.
        /// </summary>
        internal Grid grid_control_4Buttons_WP4M_EU;
        internal Grid grid_comboBox_remote_4Buttons_button1_WP4M_EU;
        internal ComboBox comboBox_remote_4Buttons_button1_WP4M_EU;
        internal Menu menu_remote_4Buttons_button1_WP4M_EU;
        internal TextBox textBox_remote_4Buttons_button1_WP4M_EU;
        internal Grid grid_remote_4Buttons_button1_WP4M_EU;
        internal Button button_remote_4Buttons_button1_enable1_WP4M_EU;
        internal Button button_remote_4Buttons_button1_enable2_WP4M_EU;
        internal Button button_remote_4Buttons_button1_enable3_WP4M_EU;
        internal Button button_remote_4Buttons_button1_enable4_WP4M_EU;
        internal Button button_remote_4Buttons_button1_enable5_WP4M_EU;
        internal Button button_remote_4Buttons_button1_enable6_WP4M_EU;
        internal Button button_remote_4Buttons_button1_enable7_WP4M_EU;
        internal Button button_remote_4Buttons_button1_enable8_WP4M_EU;
        internal Grid grid_comboBox_remote_4Buttons_button2_WP4M_EU;
        internal ComboBox comboBox_remote_4Buttons_button2_WP4M_EU;
        internal Menu menu_remote_4Buttons_button2_WP4M_EU;
        internal TextBox textBox_remote_4Buttons_button2_WP4M_EU;
        internal Grid grid_remote_4Buttons_button2_WP4M_EU;
        internal Button button_remote_4Buttons_button2_enable1_WP4M_EU;
        internal Button button_remote_4Buttons_button2_enable2_WP4M_EU;
        internal Button button_remote_4Buttons_button2_enable3_WP4M_EU;
        internal Button button_remote_4Buttons_button2_enable4_WP4M_EU;
        internal Button button_remote_4Buttons_button2_enable5_WP4M_EU;
        internal Button button_remote_4Buttons_button2_enable6_WP4M_EU;
        internal Button button_remote_4Buttons_button2_enable7_WP4M_EU;
        internal Button button_remote_4Buttons_button2_enable8_WP4M_EU;
        internal Grid grid_comboBox_remote_4Buttons_button3_WP4M_EU;
        internal ComboBox comboBox_remote_4Buttons_button3_WP4M_EU;
        internal Menu menu_remote_4Buttons_button3_WP4M_EU;
        internal TextBox textBox_remote_4Buttons_button3_WP4M_EU;
        internal Grid grid_remote_4Buttons_button3_WP4M_EU;
        internal Button button_remote_4Buttons_button3_enable1_WP4M_EU;
        internal Button button_remote_4Buttons_button3_enable2_WP4M_EU;
        internal Button button_remote_4Buttons_button3_enable3_WP4M_EU;
        internal Button button_remote_4Buttons_button3_enable4_WP4M_EU;
        internal Button button_remote_4Buttons_button3_enable5_WP4M_EU;
        internal Button button_remote_4Buttons_button3_enable6_WP4M_EU;
        internal Button button_remote_4Buttons_button3_enable7_WP4M_EU;
        internal Button button_remote_4Buttons_button3_enable8_WP4M_EU;
        internal Grid grid_comboBox_remote_4Buttons_button4_WP4M_EU;
        internal ComboBox comboBox_remote_4Buttons_button4_WP4M_EU;
        internal Menu menu_remote_4Buttons_button4_WP4M_EU;
        internal TextBox textBox_remote_4Buttons_button4_WP4M_EU;
        internal Grid grid_remote_4Buttons_button4_WP4M_EU;
        internal Button button_remote_4Buttons_button4_enable1_WP4M_EU;
        internal Button button_remote_4Buttons_button4_enable2_WP4M_EU;
        internal Button button_remote_4Buttons_button4_enable3_WP4M_EU;
        internal Button button_remote_4Buttons_button4_enable4_WP4M_EU;
        internal Button button_remote_4Buttons_button4_enable5_WP4M_EU;
        internal Button button_remote_4Buttons_button4_enable6_WP4M_EU;
        internal Button button_remote_4Buttons_button4_enable7_WP4M_EU;
        internal Button button_remote_4Buttons_button4_enable8_WP4M_EU;

        /// <summary>
        /// This is the panel shown when no device is paired. It holds the pairing image and video,
        /// the notice labels, a serial entry box and the discover button.
        /// </summary>
        internal Grid grid_controlX_nodevice;
        internal Image image_RemotesPairing;
        /// <summary>
        /// pairingVideoStartTimer above is the only timer field in this class, and pairingVideo is
        /// the media element it sits beside.
        /// </summary>
        internal MediaElement pairingVideo;
        internal Label label_nodeviceNotice;
        /// <summary>
        /// There are two hold-time labels, one for WP10/WPBT and one for WP4R/WPVOL, so the shown
        /// text must follow the remote type being paired.
        /// </summary>
        internal Label label_HoldPairWP10WPBT_Xseconds;
        internal Label label_HoldPairWP4RWPVOL_Xseconds;
        internal TextBox serial_textbox;
        internal Button button_controlX_discover;
    }
}
