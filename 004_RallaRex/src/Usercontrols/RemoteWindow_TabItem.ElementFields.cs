/*
 * Declares the named element references that the RemoteWindow_TabItem control's other parts use to
 * read and change its layout. The fields are grouped into panels: a device header, remote station
 * details, two Bluetooth groups of the same shape, a set of per-model button and rotary panels
 * (most with a second copy whose names end in _EU), and a no-device group. Every field is internal
 * and has no initializer, so each stays null until some code assigns it, and any member that
 * reaches one before then throws NullReferenceException. ConnectLayoutEvents is the only method
 * here. It hooks two handlers onto elements of the no-device group, so it depends on those two
 * fields being set first.
 */
using System.Windows.Controls;

namespace RallaRex.Usercontrols {
    public partial class RemoteWindow_TabItem : UserControl {
        /// <summary>
        /// Typed as this same control class and separate from the implicit this. The declaration
        /// alone does not tie it to the current instance, so code reading it cannot assume it
        /// refers to the same object as this, and it is null until assigned.
        /// </summary>
        internal RemoteWindow_TabItem remotewindowtabitem_uc;

        // Device header
        internal Grid grid_controlX_device;
        /// <summary>
        /// Two separate elements carry the device name, a Button and a TextBox. They are
        /// independent objects, so text changed in one is not reflected in the other unless code
        /// copies it across.
        /// </summary>
        internal Button button_controlX_device_name;
        internal TextBox textbox_controlX_device_name;
        /// <summary>
        /// online_status is a TextBlock, which displays text but takes no user input. Its content
        /// therefore comes only from code setting Text or from a binding.
        /// </summary>
        internal TextBlock online_status;
        /// <summary>
        /// HorizontalToggleSwitch comes from the ToggleSwitch library. Its position is read from
        /// and written to its IsChecked property rather than through a Text or Content value.
        /// </summary>
        internal ToggleSwitch.HorizontalToggleSwitch toggle_identify;
        internal Button button_controlX_disconnect;
        internal Button button_controlX_new_device;
        internal Button button_GPO_settings;
        /// <summary>
        /// save_warning is a display-only TextBlock like online_status. Showing or hiding it is
        /// done by code through its Text or Visibility, not by user input.
        /// </summary>
        internal TextBlock save_warning;

        // Remote station info
        internal Grid grid_remoteStationInfo;
        /// <summary>
        /// The station info group uses one Label and four TextBlocks. Label is a ContentControl, so
        /// its value goes through Content, while the TextBlocks below take Text; code that fills
        /// the group must use the right property for each element.
        /// </summary>
        internal Label label_controlX_type;
        /// <summary>
        /// The four TextBlocks are independent fields with no shared source. Clearing the group for
        /// a new device means resetting each of the four separately.
        /// </summary>
        internal TextBlock textBlock_controlX_Serial;
        internal TextBlock textBlock_controlX_Boot;
        internal TextBlock textBlock_controlX_Model;
        internal TextBlock textBlock_controlX_App;

        // Bluetooth
        internal Grid grid_control_Bluetooth;
        /// <summary>
        /// Name and PIN are plain TextBoxes with no typed value. A TextBox accepts any string
        /// unless MaxLength or an input handler limits it, so any length or digit rule must be
        /// checked by code that reads Text.
        /// </summary>
        internal TextBox textbox_bluetoothName;
        internal TextBox textbox_bluetoothPIN;
        /// <summary>
        /// DoubleUpDown from the Xceed WPF Toolkit exposes Value as a nullable double, so an empty
        /// box reads as null. Code converting it to a timeout has to handle that null as well as
        /// any Minimum or Maximum set on the element.
        /// </summary>
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_TimeoutPeriod;
        /// <summary>
        /// Three independent toggles, each read through its own IsChecked. Turning one off does not
        /// change the others.
        /// </summary>
        internal ToggleSwitch.HorizontalToggleSwitch toggle_requirePIN;
        internal ToggleSwitch.HorizontalToggleSwitch toggle_pairingMode;
        internal ToggleSwitch.HorizontalToggleSwitch toggle_supportPhoneCalling;
        /// <summary>
        /// The two radio buttons are separate fields. Which one is selected has to be read from
        /// each one's IsChecked, a nullable bool in which null is the indeterminate state.
        /// </summary>
        internal RadioButton radioButton_mode_alwaysforget;
        internal RadioButton radioButton_mode_rememberdevices;

        // 10 buttons
        internal Grid grid_control_10Buttons;

        /// <summary>
        /// Each of the ten button slots repeats one group: a Grid around the ComboBox, the
        /// ComboBox, a Menu, a TextBox, and a second Grid, followed by eight buttons suffixed
        /// enable1 to enable8. Only the slot number in the names changes, so slot 3 uses
        /// comboBox_remote_10Buttons_button3 and button_remote_10Buttons_button3_enable5.
        /// </summary>
        internal Grid grid_comboBox_remote_10Buttons_button1;
        internal ComboBox comboBox_remote_10Buttons_button1;
        /// <summary>
        /// Each slot has its own Menu instance. Items added to one slot's menu do not appear in
        /// another slot's menu.
        /// </summary>
        internal Menu menu_remote_10Buttons_button1;
        /// <summary>
        /// The per-slot TextBox is separate from the ComboBox beside it. Text typed here does not
        /// change the ComboBox selection, or the reverse, unless code links them.
        /// </summary>
        internal TextBox textBox_remote_10Buttons_button1;
        internal Grid grid_remote_10Buttons_button1;
        /// <summary>
        /// The eight buttons of a slot are declared in one statement. With ten slots, this panel
        /// alone keeps 80 such fields, and because there is no array to index, each one is reached
        /// by its own name.
        /// </summary>
        internal Button button_remote_10Buttons_button1_enable1, button_remote_10Buttons_button1_enable2, button_remote_10Buttons_button1_enable3, button_remote_10Buttons_button1_enable4,
            button_remote_10Buttons_button1_enable5, button_remote_10Buttons_button1_enable6, button_remote_10Buttons_button1_enable7, button_remote_10Buttons_button1_enable8;

        /// <summary>
        /// Slot 2 follows the slot 1 pattern name for name, with button2 in place of button1.
        /// </summary>
        internal Grid grid_comboBox_remote_10Buttons_button2;
        internal ComboBox comboBox_remote_10Buttons_button2;
        internal Menu menu_remote_10Buttons_button2;
        internal TextBox textBox_remote_10Buttons_button2;
        internal Grid grid_remote_10Buttons_button2;
        internal Button button_remote_10Buttons_button2_enable1, button_remote_10Buttons_button2_enable2, button_remote_10Buttons_button2_enable3, button_remote_10Buttons_button2_enable4,
            button_remote_10Buttons_button2_enable5, button_remote_10Buttons_button2_enable6, button_remote_10Buttons_button2_enable7, button_remote_10Buttons_button2_enable8;

        internal Grid grid_comboBox_remote_10Buttons_button3;
        internal ComboBox comboBox_remote_10Buttons_button3;
        internal Menu menu_remote_10Buttons_button3;
        internal TextBox textBox_remote_10Buttons_button3;
        internal Grid grid_remote_10Buttons_button3;
        internal Button button_remote_10Buttons_button3_enable1, button_remote_10Buttons_button3_enable2, button_remote_10Buttons_button3_enable3, button_remote_10Buttons_button3_enable4,
            button_remote_10Buttons_button3_enable5, button_remote_10Buttons_button3_enable6, button_remote_10Buttons_button3_enable7, button_remote_10Buttons_button3_enable8;

        internal Grid grid_comboBox_remote_10Buttons_button4;
        internal ComboBox comboBox_remote_10Buttons_button4;
        internal Menu menu_remote_10Buttons_button4;
        internal TextBox textBox_remote_10Buttons_button4;
        internal Grid grid_remote_10Buttons_button4;
        internal Button button_remote_10Buttons_button4_enable1, button_remote_10Buttons_button4_enable2, button_remote_10Buttons_button4_enable3, button_remote_10Buttons_button4_enable4,
            button_remote_10Buttons_button4_enable5, button_remote_10Buttons_button4_enable6, button_remote_10Buttons_button4_enable7, button_remote_10Buttons_button4_enable8;

        internal Grid grid_comboBox_remote_10Buttons_button5;
        internal ComboBox comboBox_remote_10Buttons_button5;
        internal Menu menu_remote_10Buttons_button5;
        internal TextBox textBox_remote_10Buttons_button5;
        internal Grid grid_remote_10Buttons_button5;
        internal Button button_remote_10Buttons_button5_enable1, button_remote_10Buttons_button5_enable2, button_remote_10Buttons_button5_enable3, button_remote_10Buttons_button5_enable4,
            button_remote_10Buttons_button5_enable5, button_remote_10Buttons_button5_enable6, button_remote_10Buttons_button5_enable7, button_remote_10Buttons_button5_enable8;

        internal Grid grid_comboBox_remote_10Buttons_button6;
        internal ComboBox comboBox_remote_10Buttons_button6;
        internal Menu menu_remote_10Buttons_button6;
        internal TextBox textBox_remote_10Buttons_button6;
        internal Grid grid_remote_10Buttons_button6;
        internal Button button_remote_10Buttons_button6_enable1, button_remote_10Buttons_button6_enable2, button_remote_10Buttons_button6_enable3, button_remote_10Buttons_button6_enable4,
            button_remote_10Buttons_button6_enable5, button_remote_10Buttons_button6_enable6, button_remote_10Buttons_button6_enable7, button_remote_10Buttons_button6_enable8;

        internal Grid grid_comboBox_remote_10Buttons_button7;
        internal ComboBox comboBox_remote_10Buttons_button7;
        internal Menu menu_remote_10Buttons_button7;
        internal TextBox textBox_remote_10Buttons_button7;
        internal Grid grid_remote_10Buttons_button7;
        internal Button button_remote_10Buttons_button7_enable1, button_remote_10Buttons_button7_enable2, button_remote_10Buttons_button7_enable3, button_remote_10Buttons_button7_enable4,
            button_remote_10Buttons_button7_enable5, button_remote_10Buttons_button7_enable6, button_remote_10Buttons_button7_enable7, button_remote_10Buttons_button7_enable8;

        internal Grid grid_comboBox_remote_10Buttons_button8;
        internal ComboBox comboBox_remote_10Buttons_button8;
        internal Menu menu_remote_10Buttons_button8;
        internal TextBox textBox_remote_10Buttons_button8;
        internal Grid grid_remote_10Buttons_button8;
        internal Button button_remote_10Buttons_button8_enable1, button_remote_10Buttons_button8_enable2, button_remote_10Buttons_button8_enable3, button_remote_10Buttons_button8_enable4,
            button_remote_10Buttons_button8_enable5, button_remote_10Buttons_button8_enable6, button_remote_10Buttons_button8_enable7, button_remote_10Buttons_button8_enable8;

        internal Grid grid_comboBox_remote_10Buttons_button9;
        internal ComboBox comboBox_remote_10Buttons_button9;
        internal Menu menu_remote_10Buttons_button9;
        internal TextBox textBox_remote_10Buttons_button9;
        internal Grid grid_remote_10Buttons_button9;
        internal Button button_remote_10Buttons_button9_enable1, button_remote_10Buttons_button9_enable2, button_remote_10Buttons_button9_enable3, button_remote_10Buttons_button9_enable4,
            button_remote_10Buttons_button9_enable5, button_remote_10Buttons_button9_enable6, button_remote_10Buttons_button9_enable7, button_remote_10Buttons_button9_enable8;

        /// <summary>
        /// Slot 10 closes the panel. Because button1 is a prefix of button10, any lookup that
        /// matches names by prefix for slot 1 also catches slot 10 unless the match includes the
        /// following underscore, as in button1_.
        /// </summary>
        internal Grid grid_comboBox_remote_10Buttons_button10;
        internal ComboBox comboBox_remote_10Buttons_button10;
        internal Menu menu_remote_10Buttons_button10;
        internal TextBox textBox_remote_10Buttons_button10;
        internal Grid grid_remote_10Buttons_button10;
        internal Button button_remote_10Buttons_button10_enable1, button_remote_10Buttons_button10_enable2, button_remote_10Buttons_button10_enable3, button_remote_10Buttons_button10_enable4,
            button_remote_10Buttons_button10_enable5, button_remote_10Buttons_button10_enable6, button_remote_10Buttons_button10_enable7, button_remote_10Buttons_button10_enable8;

        // 4 buttons with volume
        internal Grid grid_control_4ButtonsWithVol;

        /// <summary>
        /// The four button slots here use the same group shape as the ten-button panel, with
        /// 4ButtonsWithVol in place of 10Buttons. That gives 4 × 8 = 32 enable buttons for this
        /// panel.
        /// </summary>
        internal Grid grid_comboBox_remote_4ButtonsWithVol_button1;
        internal ComboBox comboBox_remote_4ButtonsWithVol_button1;
        internal Menu menu_remote_4ButtonsWithVol_button1;
        internal TextBox textBox_remote_4ButtonsWithVol_button1;
        internal Grid grid_remote_4ButtonsWithVol_button1;
        internal Button button_remote_4ButtonsWithVol_button1_enable1, button_remote_4ButtonsWithVol_button1_enable2, button_remote_4ButtonsWithVol_button1_enable3, button_remote_4ButtonsWithVol_button1_enable4,
            button_remote_4ButtonsWithVol_button1_enable5, button_remote_4ButtonsWithVol_button1_enable6, button_remote_4ButtonsWithVol_button1_enable7, button_remote_4ButtonsWithVol_button1_enable8;

        internal Grid grid_comboBox_remote_4ButtonsWithVol_button2;
        internal ComboBox comboBox_remote_4ButtonsWithVol_button2;
        internal Menu menu_remote_4ButtonsWithVol_button2;
        internal TextBox textBox_remote_4ButtonsWithVol_button2;
        internal Grid grid_remote_4ButtonsWithVol_button2;
        internal Button button_remote_4ButtonsWithVol_button2_enable1, button_remote_4ButtonsWithVol_button2_enable2, button_remote_4ButtonsWithVol_button2_enable3, button_remote_4ButtonsWithVol_button2_enable4,
            button_remote_4ButtonsWithVol_button2_enable5, button_remote_4ButtonsWithVol_button2_enable6, button_remote_4ButtonsWithVol_button2_enable7, button_remote_4ButtonsWithVol_button2_enable8;

        internal Grid grid_comboBox_remote_4ButtonsWithVol_button3;
        internal ComboBox comboBox_remote_4ButtonsWithVol_button3;
        internal Menu menu_remote_4ButtonsWithVol_button3;
        internal TextBox textBox_remote_4ButtonsWithVol_button3;
        internal Grid grid_remote_4ButtonsWithVol_button3;
        internal Button button_remote_4ButtonsWithVol_button3_enable1, button_remote_4ButtonsWithVol_button3_enable2, button_remote_4ButtonsWithVol_button3_enable3, button_remote_4ButtonsWithVol_button3_enable4,
            button_remote_4ButtonsWithVol_button3_enable5, button_remote_4ButtonsWithVol_button3_enable6, button_remote_4ButtonsWithVol_button3_enable7, button_remote_4ButtonsWithVol_button3_enable8;

        internal Grid grid_comboBox_remote_4ButtonsWithVol_button4;
        internal ComboBox comboBox_remote_4ButtonsWithVol_button4;
        internal Menu menu_remote_4ButtonsWithVol_button4;
        internal TextBox textBox_remote_4ButtonsWithVol_button4;
        internal Grid grid_remote_4ButtonsWithVol_button4;
        internal Button button_remote_4ButtonsWithVol_button4_enable1, button_remote_4ButtonsWithVol_button4_enable2, button_remote_4ButtonsWithVol_button4_enable3, button_remote_4ButtonsWithVol_button4_enable4,
            button_remote_4ButtonsWithVol_button4_enable5, button_remote_4ButtonsWithVol_button4_enable6, button_remote_4ButtonsWithVol_button4_enable7, button_remote_4ButtonsWithVol_button4_enable8;

        /// <summary>
        /// The rotary slot has only the Grid, ComboBox, Menu and TextBox. It has no second Grid and
        /// no enable buttons, so code that handles it like a button slot has no such fields to
        /// reach.
        /// </summary>
        internal Grid grid_comboBox_remote_4ButtonsWithVol_rotary;
        internal ComboBox comboBox_remote_4ButtonsWithVol_rotary;
        internal Menu menu_remote_4ButtonsWithVol_rotary;
        internal TextBox textBox_remote_4ButtonsWithVol_rotary;

        // Volume rotary
        internal Grid grid_control_RotaryVol;
        /// <summary>
        /// The stand-alone rotary panel holds a single rotary slot of that four-element shape and
        /// no button slots.
        /// </summary>
        internal Grid grid_comboBox_remote_VolRotary_rotary;
        internal ComboBox comboBox_remote_VolRotary_rotary;
        internal Menu menu_remote_VolRotary_rotary;
        internal TextBox textBox_remote_VolRotary_rotary;

        // 4 buttons (WP4S)
        internal Grid grid_control_4Buttons_WP4S;

        /// <summary>
        /// In the WP4S panel the model tag comes after the button part, so names read
        /// button1_enable1_WP4S rather than ending at enable1. Code building these names from parts
        /// must append the suffix last.
        /// </summary>
        internal Grid grid_comboBox_remote_4Buttons_button1_WP4S;
        internal ComboBox comboBox_remote_4Buttons_button1_WP4S;
        internal Menu menu_remote_4Buttons_button1_WP4S;
        internal TextBox textBox_remote_4Buttons_button1_WP4S;
        internal Grid grid_remote_4Buttons_button1_WP4S;
        internal Button button_remote_4Buttons_button1_enable1_WP4S, button_remote_4Buttons_button1_enable2_WP4S, button_remote_4Buttons_button1_enable3_WP4S, button_remote_4Buttons_button1_enable4_WP4S,
            button_remote_4Buttons_button1_enable5_WP4S, button_remote_4Buttons_button1_enable6_WP4S, button_remote_4Buttons_button1_enable7_WP4S, button_remote_4Buttons_button1_enable8_WP4S;

        internal Grid grid_comboBox_remote_4Buttons_button2_WP4S;
        internal ComboBox comboBox_remote_4Buttons_button2_WP4S;
        internal Menu menu_remote_4Buttons_button2_WP4S;
        internal TextBox textBox_remote_4Buttons_button2_WP4S;
        internal Grid grid_remote_4Buttons_button2_WP4S;
        internal Button button_remote_4Buttons_button2_enable1_WP4S, button_remote_4Buttons_button2_enable2_WP4S, button_remote_4Buttons_button2_enable3_WP4S, button_remote_4Buttons_button2_enable4_WP4S,
            button_remote_4Buttons_button2_enable5_WP4S, button_remote_4Buttons_button2_enable6_WP4S, button_remote_4Buttons_button2_enable7_WP4S, button_remote_4Buttons_button2_enable8_WP4S;

        internal Grid grid_comboBox_remote_4Buttons_button3_WP4S;
        internal ComboBox comboBox_remote_4Buttons_button3_WP4S;
        internal Menu menu_remote_4Buttons_button3_WP4S;
        internal TextBox textBox_remote_4Buttons_button3_WP4S;
        internal Grid grid_remote_4Buttons_button3_WP4S;
        internal Button button_remote_4Buttons_button3_enable1_WP4S, button_remote_4Buttons_button3_enable2_WP4S, button_remote_4Buttons_button3_enable3_WP4S, button_remote_4Buttons_button3_enable4_WP4S,
            button_remote_4Buttons_button3_enable5_WP4S, button_remote_4Buttons_button3_enable6_WP4S, button_remote_4Buttons_button3_enable7_WP4S, button_remote_4Buttons_button3_enable8_WP4S;

        internal Grid grid_comboBox_remote_4Buttons_button4_WP4S;
        internal ComboBox comboBox_remote_4Buttons_button4_WP4S;
        internal Menu menu_remote_4Buttons_button4_WP4S;
        internal TextBox textBox_remote_4Buttons_button4_WP4S;
        internal Grid grid_remote_4Buttons_button4_WP4S;
        internal Button button_remote_4Buttons_button4_enable1_WP4S, button_remote_4Buttons_button4_enable2_WP4S, button_remote_4Buttons_button4_enable3_WP4S, button_remote_4Buttons_button4_enable4_WP4S,
            button_remote_4Buttons_button4_enable5_WP4S, button_remote_4Buttons_button4_enable6_WP4S, button_remote_4Buttons_button4_enable7_WP4S, button_remote_4Buttons_button4_enable8_WP4S;

        // 4 buttons (WP4M)
        internal Grid grid_control_4Buttons_WP4M;

        /// <summary>
        /// WP4M has the same fields as WP4S, with WP4M as the suffix. Code written for one of these
        /// panels can serve the other only while both keep this one-to-one match.
        /// </summary>
        internal Grid grid_comboBox_remote_4Buttons_button1_WP4M;
        internal ComboBox comboBox_remote_4Buttons_button1_WP4M;
        internal Menu menu_remote_4Buttons_button1_WP4M;
        internal TextBox textBox_remote_4Buttons_button1_WP4M;
        internal Grid grid_remote_4Buttons_button1_WP4M;
        internal Button button_remote_4Buttons_button1_enable1_WP4M, button_remote_4Buttons_button1_enable2_WP4M, button_remote_4Buttons_button1_enable3_WP4M, button_remote_4Buttons_button1_enable4_WP4M,
            button_remote_4Buttons_button1_enable5_WP4M, button_remote_4Buttons_button1_enable6_WP4M, button_remote_4Buttons_button1_enable7_WP4M, button_remote_4Buttons_button1_enable8_WP4M;

        internal Grid grid_comboBox_remote_4Buttons_button2_WP4M;
        internal ComboBox comboBox_remote_4Buttons_button2_WP4M;
        internal Menu menu_remote_4Buttons_button2_WP4M;
        internal TextBox textBox_remote_4Buttons_button2_WP4M;
        internal Grid grid_remote_4Buttons_button2_WP4M;
        internal Button button_remote_4Buttons_button2_enable1_WP4M, button_remote_4Buttons_button2_enable2_WP4M, button_remote_4Buttons_button2_enable3_WP4M, button_remote_4Buttons_button2_enable4_WP4M,
            button_remote_4Buttons_button2_enable5_WP4M, button_remote_4Buttons_button2_enable6_WP4M, button_remote_4Buttons_button2_enable7_WP4M, button_remote_4Buttons_button2_enable8_WP4M;

        internal Grid grid_comboBox_remote_4Buttons_button3_WP4M;
        internal ComboBox comboBox_remote_4Buttons_button3_WP4M;
        internal Menu menu_remote_4Buttons_button3_WP4M;
        internal TextBox textBox_remote_4Buttons_button3_WP4M;
        internal Grid grid_remote_4Buttons_button3_WP4M;
        internal Button button_remote_4Buttons_button3_enable1_WP4M, button_remote_4Buttons_button3_enable2_WP4M, button_remote_4Buttons_button3_enable3_WP4M, button_remote_4Buttons_button3_enable4_WP4M,
            button_remote_4Buttons_button3_enable5_WP4M, button_remote_4Buttons_button3_enable6_WP4M, button_remote_4Buttons_button3_enable7_WP4M, button_remote_4Buttons_button3_enable8_WP4M;

        internal Grid grid_comboBox_remote_4Buttons_button4_WP4M;
        internal ComboBox comboBox_remote_4Buttons_button4_WP4M;
        internal Menu menu_remote_4Buttons_button4_WP4M;
        internal TextBox textBox_remote_4Buttons_button4_WP4M;
        internal Grid grid_remote_4Buttons_button4_WP4M;
        internal Button button_remote_4Buttons_button4_enable1_WP4M, button_remote_4Buttons_button4_enable2_WP4M, button_remote_4Buttons_button4_enable3_WP4M, button_remote_4Buttons_button4_enable4_WP4M,
            button_remote_4Buttons_button4_enable5_WP4M, button_remote_4Buttons_button4_enable6_WP4M, button_remote_4Buttons_button4_enable7_WP4M, button_remote_4Buttons_button4_enable8_WP4M;

        // Bluetooth (EU)
        internal Grid grid_control_Bluetooth_WPBT_EU;
        /// <summary>
        /// The EU Bluetooth group matches the first Bluetooth group control for control, with
        /// _WPBT_EU added to each name. The two sets are separate elements, so values entered in
        /// one do not appear in the other.
        /// </summary>
        internal TextBox textbox_bluetoothName_WPBT_EU;
        internal TextBox textbox_bluetoothPIN_WPBT_EU;
        internal Xceed.Wpf.Toolkit.DoubleUpDown UpDown_TimeoutPeriod_WPBT_EU;
        internal ToggleSwitch.HorizontalToggleSwitch toggle_requirePIN_WPBT_EU;
        internal ToggleSwitch.HorizontalToggleSwitch toggle_pairingMode_WPBT_EU;
        internal ToggleSwitch.HorizontalToggleSwitch toggle_supportPhoneCalling_WPBT_EU;
        internal RadioButton radioButton_mode_alwaysforget_WPBT_EU;
        internal RadioButton radioButton_mode_rememberdevices_WPBT_EU;

        // 4 buttons with volume (EU)
        internal Grid grid_control_4ButtonsWithVol_WP4R_EU;

        /// <summary>
        /// This panel keeps the 4ButtonsWithVol layout of four button slots plus a rotary slot.
        /// Each name gains _WP4R_EU after its slot or enable part, for example
        /// button_remote_4ButtonsWithVol_button2_enable3_WP4R_EU.
        /// </summary>
        internal Grid grid_comboBox_remote_4ButtonsWithVol_button1_WP4R_EU;
        internal ComboBox comboBox_remote_4ButtonsWithVol_button1_WP4R_EU;
        internal Menu menu_remote_4ButtonsWithVol_button1_WP4R_EU;
        internal TextBox textBox_remote_4ButtonsWithVol_button1_WP4R_EU;
        internal Grid grid_remote_4ButtonsWithVol_button1_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button1_enable1_WP4R_EU, button_remote_4ButtonsWithVol_button1_enable2_WP4R_EU, button_remote_4ButtonsWithVol_button1_enable3_WP4R_EU, button_remote_4ButtonsWithVol_button1_enable4_WP4R_EU,
            button_remote_4ButtonsWithVol_button1_enable5_WP4R_EU, button_remote_4ButtonsWithVol_button1_enable6_WP4R_EU, button_remote_4ButtonsWithVol_button1_enable7_WP4R_EU, button_remote_4ButtonsWithVol_button1_enable8_WP4R_EU;

        internal Grid grid_comboBox_remote_4ButtonsWithVol_button2_WP4R_EU;
        internal ComboBox comboBox_remote_4ButtonsWithVol_button2_WP4R_EU;
        internal Menu menu_remote_4ButtonsWithVol_button2_WP4R_EU;
        internal TextBox textBox_remote_4ButtonsWithVol_button2_WP4R_EU;
        internal Grid grid_remote_4ButtonsWithVol_button2_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button2_enable1_WP4R_EU, button_remote_4ButtonsWithVol_button2_enable2_WP4R_EU, button_remote_4ButtonsWithVol_button2_enable3_WP4R_EU, button_remote_4ButtonsWithVol_button2_enable4_WP4R_EU,
            button_remote_4ButtonsWithVol_button2_enable5_WP4R_EU, button_remote_4ButtonsWithVol_button2_enable6_WP4R_EU, button_remote_4ButtonsWithVol_button2_enable7_WP4R_EU, button_remote_4ButtonsWithVol_button2_enable8_WP4R_EU;

        internal Grid grid_comboBox_remote_4ButtonsWithVol_button3_WP4R_EU;
        internal ComboBox comboBox_remote_4ButtonsWithVol_button3_WP4R_EU;
        internal Menu menu_remote_4ButtonsWithVol_button3_WP4R_EU;
        internal TextBox textBox_remote_4ButtonsWithVol_button3_WP4R_EU;
        internal Grid grid_remote_4ButtonsWithVol_button3_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button3_enable1_WP4R_EU, button_remote_4ButtonsWithVol_button3_enable2_WP4R_EU, button_remote_4ButtonsWithVol_button3_enable3_WP4R_EU, button_remote_4ButtonsWithVol_button3_enable4_WP4R_EU,
            button_remote_4ButtonsWithVol_button3_enable5_WP4R_EU, button_remote_4ButtonsWithVol_button3_enable6_WP4R_EU, button_remote_4ButtonsWithVol_button3_enable7_WP4R_EU, button_remote_4ButtonsWithVol_button3_enable8_WP4R_EU;

        internal Grid grid_comboBox_remote_4ButtonsWithVol_button4_WP4R_EU;
        internal ComboBox comboBox_remote_4ButtonsWithVol_button4_WP4R_EU;
        internal Menu menu_remote_4ButtonsWithVol_button4_WP4R_EU;
        internal TextBox textBox_remote_4ButtonsWithVol_button4_WP4R_EU;
        internal Grid grid_remote_4ButtonsWithVol_button4_WP4R_EU;
        internal Button button_remote_4ButtonsWithVol_button4_enable1_WP4R_EU, button_remote_4ButtonsWithVol_button4_enable2_WP4R_EU, button_remote_4ButtonsWithVol_button4_enable3_WP4R_EU, button_remote_4ButtonsWithVol_button4_enable4_WP4R_EU,
            button_remote_4ButtonsWithVol_button4_enable5_WP4R_EU, button_remote_4ButtonsWithVol_button4_enable6_WP4R_EU, button_remote_4ButtonsWithVol_button4_enable7_WP4R_EU, button_remote_4ButtonsWithVol_button4_enable8_WP4R_EU;

        /// <summary>
        /// Like the rotary slot in the first volume panel, this one has no button Grid and no
        /// enable buttons.
        /// </summary>
        internal Grid grid_comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU;
        internal ComboBox comboBox_remote_4ButtonsWithVol_rotary_WP4R_EU;
        internal Menu menu_remote_4ButtonsWithVol_rotary_WP4R_EU;
        internal TextBox textBox_remote_4ButtonsWithVol_rotary_WP4R_EU;

        // Volume rotary (EU)
        internal Grid grid_control_RotaryVol_WPVOL_EU;
        /// <summary>
        /// The EU volume panel holds one rotary slot of the four-element shape, with _WPVOL_EU as
        /// the suffix.
        /// </summary>
        internal Grid grid_comboBox_remote_VolRotary_rotary_WPVOL_EU;
        internal ComboBox comboBox_remote_VolRotary_rotary_WPVOL_EU;
        internal Menu menu_remote_VolRotary_rotary_WPVOL_EU;
        internal TextBox textBox_remote_VolRotary_rotary_WPVOL_EU;

        // 4 buttons (WP4S, EU)
        internal Grid grid_control_4Buttons_WP4S_EU;

        /// <summary>
        /// WP4S_EU repeats the WP4S fields with _WP4S_EU as the suffix, so slot 4, button 8 here is
        /// button_remote_4Buttons_button4_enable8_WP4S_EU.
        /// </summary>
        internal Grid grid_comboBox_remote_4Buttons_button1_WP4S_EU;
        internal ComboBox comboBox_remote_4Buttons_button1_WP4S_EU;
        internal Menu menu_remote_4Buttons_button1_WP4S_EU;
        internal TextBox textBox_remote_4Buttons_button1_WP4S_EU;
        internal Grid grid_remote_4Buttons_button1_WP4S_EU;
        internal Button button_remote_4Buttons_button1_enable1_WP4S_EU, button_remote_4Buttons_button1_enable2_WP4S_EU, button_remote_4Buttons_button1_enable3_WP4S_EU, button_remote_4Buttons_button1_enable4_WP4S_EU,
            button_remote_4Buttons_button1_enable5_WP4S_EU, button_remote_4Buttons_button1_enable6_WP4S_EU, button_remote_4Buttons_button1_enable7_WP4S_EU, button_remote_4Buttons_button1_enable8_WP4S_EU;

        internal Grid grid_comboBox_remote_4Buttons_button2_WP4S_EU;
        internal ComboBox comboBox_remote_4Buttons_button2_WP4S_EU;
        internal Menu menu_remote_4Buttons_button2_WP4S_EU;
        internal TextBox textBox_remote_4Buttons_button2_WP4S_EU;
        internal Grid grid_remote_4Buttons_button2_WP4S_EU;
        internal Button button_remote_4Buttons_button2_enable1_WP4S_EU, button_remote_4Buttons_button2_enable2_WP4S_EU, button_remote_4Buttons_button2_enable3_WP4S_EU, button_remote_4Buttons_button2_enable4_WP4S_EU,
            button_remote_4Buttons_button2_enable5_WP4S_EU, button_remote_4Buttons_button2_enable6_WP4S_EU, button_remote_4Buttons_button2_enable7_WP4S_EU, button_remote_4Buttons_button2_enable8_WP4S_EU;

        internal Grid grid_comboBox_remote_4Buttons_button3_WP4S_EU;
        internal ComboBox comboBox_remote_4Buttons_button3_WP4S_EU;
        internal Menu menu_remote_4Buttons_button3_WP4S_EU;
        internal TextBox textBox_remote_4Buttons_button3_WP4S_EU;
        internal Grid grid_remote_4Buttons_button3_WP4S_EU;
        internal Button button_remote_4Buttons_button3_enable1_WP4S_EU, button_remote_4Buttons_button3_enable2_WP4S_EU, button_remote_4Buttons_button3_enable3_WP4S_EU, button_remote_4Buttons_button3_enable4_WP4S_EU,
            button_remote_4Buttons_button3_enable5_WP4S_EU, button_remote_4Buttons_button3_enable6_WP4S_EU, button_remote_4Buttons_button3_enable7_WP4S_EU, button_remote_4Buttons_button3_enable8_WP4S_EU;

        internal Grid grid_comboBox_remote_4Buttons_button4_WP4S_EU;
        internal ComboBox comboBox_remote_4Buttons_button4_WP4S_EU;
        internal Menu menu_remote_4Buttons_button4_WP4S_EU;
        internal TextBox textBox_remote_4Buttons_button4_WP4S_EU;
        internal Grid grid_remote_4Buttons_button4_WP4S_EU;
        internal Button button_remote_4Buttons_button4_enable1_WP4S_EU, button_remote_4Buttons_button4_enable2_WP4S_EU, button_remote_4Buttons_button4_enable3_WP4S_EU, button_remote_4Buttons_button4_enable4_WP4S_EU,
            button_remote_4Buttons_button4_enable5_WP4S_EU, button_remote_4Buttons_button4_enable6_WP4S_EU, button_remote_4Buttons_button4_enable7_WP4S_EU, button_remote_4Buttons_button4_enable8_WP4S_EU;

        // 4 buttons (WP4M, EU)
        internal Grid grid_control_4Buttons_WP4M_EU;

        /// <summary>
        /// WP4M_EU repeats WP4M with the _EU suffix. Across the seven panels that have button
        /// slots, there are 10 + 6 × 4 = 34 slots with eight enable buttons each, giving 272 Button
        /// fields of that kind.
        /// </summary>
        internal Grid grid_comboBox_remote_4Buttons_button1_WP4M_EU;
        internal ComboBox comboBox_remote_4Buttons_button1_WP4M_EU;
        internal Menu menu_remote_4Buttons_button1_WP4M_EU;
        internal TextBox textBox_remote_4Buttons_button1_WP4M_EU;
        internal Grid grid_remote_4Buttons_button1_WP4M_EU;
        internal Button button_remote_4Buttons_button1_enable1_WP4M_EU, button_remote_4Buttons_button1_enable2_WP4M_EU, button_remote_4Buttons_button1_enable3_WP4M_EU, button_remote_4Buttons_button1_enable4_WP4M_EU,
            button_remote_4Buttons_button1_enable5_WP4M_EU, button_remote_4Buttons_button1_enable6_WP4M_EU, button_remote_4Buttons_button1_enable7_WP4M_EU, button_remote_4Buttons_button1_enable8_WP4M_EU;

        internal Grid grid_comboBox_remote_4Buttons_button2_WP4M_EU;
        internal ComboBox comboBox_remote_4Buttons_button2_WP4M_EU;
        internal Menu menu_remote_4Buttons_button2_WP4M_EU;
        internal TextBox textBox_remote_4Buttons_button2_WP4M_EU;
        internal Grid grid_remote_4Buttons_button2_WP4M_EU;
        internal Button button_remote_4Buttons_button2_enable1_WP4M_EU, button_remote_4Buttons_button2_enable2_WP4M_EU, button_remote_4Buttons_button2_enable3_WP4M_EU, button_remote_4Buttons_button2_enable4_WP4M_EU,
            button_remote_4Buttons_button2_enable5_WP4M_EU, button_remote_4Buttons_button2_enable6_WP4M_EU, button_remote_4Buttons_button2_enable7_WP4M_EU, button_remote_4Buttons_button2_enable8_WP4M_EU;

        internal Grid grid_comboBox_remote_4Buttons_button3_WP4M_EU;
        internal ComboBox comboBox_remote_4Buttons_button3_WP4M_EU;
        internal Menu menu_remote_4Buttons_button3_WP4M_EU;
        internal TextBox textBox_remote_4Buttons_button3_WP4M_EU;
        internal Grid grid_remote_4Buttons_button3_WP4M_EU;
        internal Button button_remote_4Buttons_button3_enable1_WP4M_EU, button_remote_4Buttons_button3_enable2_WP4M_EU, button_remote_4Buttons_button3_enable3_WP4M_EU, button_remote_4Buttons_button3_enable4_WP4M_EU,
            button_remote_4Buttons_button3_enable5_WP4M_EU, button_remote_4Buttons_button3_enable6_WP4M_EU, button_remote_4Buttons_button3_enable7_WP4M_EU, button_remote_4Buttons_button3_enable8_WP4M_EU;

        internal Grid grid_comboBox_remote_4Buttons_button4_WP4M_EU;
        internal ComboBox comboBox_remote_4Buttons_button4_WP4M_EU;
        internal Menu menu_remote_4Buttons_button4_WP4M_EU;
        internal TextBox textBox_remote_4Buttons_button4_WP4M_EU;
        internal Grid grid_remote_4Buttons_button4_WP4M_EU;
        internal Button button_remote_4Buttons_button4_enable1_WP4M_EU, button_remote_4Buttons_button4_enable2_WP4M_EU, button_remote_4Buttons_button4_enable3_WP4M_EU, button_remote_4Buttons_button4_enable4_WP4M_EU,
            button_remote_4Buttons_button4_enable5_WP4M_EU, button_remote_4Buttons_button4_enable6_WP4M_EU, button_remote_4Buttons_button4_enable7_WP4M_EU, button_remote_4Buttons_button4_enable8_WP4M_EU;

        // No device / pairing
        internal Grid grid_controlX_nodevice;
        /// <summary>
        /// The Image and the MediaElement below are separate elements in the no-device group.
        /// Showing or hiding one does not affect the other.
        /// </summary>
        internal Image image_RemotesPairing;
        /// <summary>
        /// MediaElement raises MediaEnded when playback reaches the end of the media.
        /// ConnectLayoutEvents attaches pairingVideo_MediaEnded to it, so whatever that handler
        /// does runs each time the video finishes, since a MediaElement does not loop by itself.
        /// </summary>
        internal MediaElement pairingVideo;
        internal Label label_nodeviceNotice;
        /// <summary>
        /// These two Labels are ContentControls, so the text they show is set through Content.
        /// Updating one leaves the other unchanged.
        /// </summary>
        internal Label label_HoldPairWP10WPBT_Xseconds;
        internal Label label_HoldPairWP4RWPVOL_Xseconds;
        /// <summary>
        /// serial_textbox is the only field in this group that receives an input handler,
        /// Serial_textbox_validation, attached by ConnectLayoutEvents. PreviewTextInput fires
        /// before typed text is added, so a handler can refuse input by marking the event handled.
        /// Text assigned through the Text property in code does not raise it.
        /// </summary>
        internal TextBox serial_textbox;
        internal Button button_controlX_discover;

        /// <summary>
        /// Subscribes the two layout handlers. It dereferences pairingVideo and serial_textbox, so
        /// it must run after both fields are assigned or it throws NullReferenceException. Because
        /// += adds a handler without removing earlier ones, calling this twice makes each event
        /// invoke its handler twice, so it belongs once per control instance.
        /// </summary>
        private void ConnectLayoutEvents() {
            // Attaches the end-of-playback handler. It runs for each completed playback of
            // pairingVideo for as long as the subscription stays in place.
            pairingVideo.MediaEnded += pairingVideo_MediaEnded;
            // The order relative to the line above does not matter: the two events belong to
            // different elements, and neither subscription depends on the other.
            serial_textbox.PreviewTextInput += Serial_textbox_validation;
        }
    }
}
