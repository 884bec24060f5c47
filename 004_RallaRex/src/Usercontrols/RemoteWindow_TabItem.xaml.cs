using System.Data.SqlTypes;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using RallaRex.Repository;
using static RallaRex.Repository.RepoConfig;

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
        /// <summary>
        /// This header block is shared by all remote types: name editing, online status, identify
        /// toggle, disconnect, new device and GPO settings.
        /// </summary>
        /// <summary>
        /// These hold the identity fields read back from the paired panel: type, serial, boot,
        /// model and app versions.
        /// </summary>
        /// <summary>
        /// These are the Bluetooth settings: name, PIN, timeout and the PIN, pairing-mode and
        /// phone-calling toggles. The two radio buttons choose between the always-forget and
        /// remember-devices modes. A second copy with the _WPBT_EU suffix appears further down, and
        /// code that reads or writes one copy must handle the other too.
        /// </summary>
        /// <summary>
        /// DoubleUpDown holds a nullable double, so code that reads the timeout must allow for an
        /// empty value.
        /// </summary>

        /// <summary>
        /// Each of the ten buttons repeats the same group: a grid around a ComboBox, a Menu and a
        /// TextBox for the assignment, and a grid of eight enable buttons. Code that loops over
        /// buttons must keep the same numbering, from 1 to 10 for buttons and from 1 to 8 for
        /// enables.
        /// </summary>
        /// <summary>
        /// This is button 1's group. Every later button keeps the same member order and changes
        /// only the number in the name.
        /// </summary>

        /// <summary>
        /// This layout has four buttons with the same eight-enable group, plus one rotary
        /// assignment.
        /// </summary>
        /// <summary>
        /// The rotary control has only the grid, ComboBox, Menu and TextBox. It has no enable grid
        /// or enable buttons, so code shared with button groups must not expect them.
        /// </summary>

        /// <summary>
        /// This is the volume-only layout. It has a single rotary assignment with the same four
        /// members as the rotary above.
        /// </summary>

        /// <summary>
        /// The WP4S and WP4M layouts each have four buttons with eight enables apiece. The model
        /// tag comes at the end of each name, after the enable number.
        /// </summary>

        /// <summary>
        /// This block matches the WP4S block member for member, with WP4M in place of WP4S.
        /// </summary>

        /// <summary>
        /// The _EU blocks from here down mirror the earlier layouts one to one, with the _EU suffix
        /// added. A change to one layout should be made to its _EU twin as well.
        /// </summary>

        /// <summary>
        /// This is the EU form of the four-buttons-with-volume layout. Its member names also carry
        /// WP4R.
        /// </summary>

        /// <summary>
        /// This is the EU form of the rotary-volume layout. Its member names also carry WPVOL.
        /// </summary>

        /// <summary>
        /// This is the EU form of the WP4S layout. The suffix order is _WP4S_EU.
        /// </summary>

        /// <summary>
        /// This is the EU form of the WP4M layout. The suffix order is _WP4M_EU.
        /// </summary>

        /// <summary>
        /// This is the panel shown when no device is paired. It holds the pairing image and video,
        /// the notice labels, a serial entry box and the discover button.
        /// </summary>
        /// <summary>
        /// pairingVideoStartTimer above is the only timer field in this class, and pairingVideo is
        /// the media element it sits beside.
        /// </summary>
        /// <summary>
        /// There are two hold-time labels, one for WP10/WPBT and one for WP4R/WPVOL, so the shown
        /// text must follow the remote type being paired.
        /// </summary>
    }
}
