/*
 * Builds WPF menu items that offer zone-mixer commands. Each method returns a MenuItem tree whose
 * leaf items carry a MenuItemData tag, pairing a short code string with a command object from
 * helper_AccCmdBldr, and send their Click to the shared MenuItemClicked handler. Parent items only
 * group leaves and get neither a tag nor a handler. Zone-based menus list zones 1–4, and add zones
 * 5–8 only when the main window's ZONEMIXMODEL is ZONEMIX8 at the moment the menu is built, so a
 * later model change shows only in a rebuilt menu. The input and tone builders also read
 * ActiveRemoteControlType on each call.
 */
using System.Windows.Controls;
using System.Windows;
using RallaRex.Helpers;
using RallaRex.Repository;
using NLog;

namespace RallaRex.Usercontrols
{
    public partial class RemoteWindow_TabItem : UserControl
    {
        /// <summary>
        /// Builds a single leaf with no submenu. Choosing it goes through the same click path as
        /// every command item, so the handler receives a command object here too, not null.
        /// </summary>
        private MenuItem MenuItem_Create_Disabled()
        {
            MenuItem menuItem = new MenuItem()
            {
                Header = "Disabled",
            };
            // The "zz" code is the only tag in this file without a numeric part. Its command comes
            // from the helper's default accessory command properties rather than from a per-zone
            // getter.
            menuItem.Tag = new MenuItemData { Tag = "zz", Command = helper_AccCmdBldr.Helper_CreateDefaultAccessoryCommandProperties() };
            // Without this subscription the item would still show and could be clicked, but
            // nothing would act on its tag.
            menuItem.Click += MenuItemClicked;

            return menuItem;
        }

        /// <summary>
        /// Groups one submenu per zone. Each child is built by
        /// MenuItem_Create_Sub_EnableDisableZoneXInputs and already holds its own leaves and
        /// handlers, so this method only adds the children.
        /// </summary>
        private MenuItem MenuItem_Create_All_EnableDisableZoneInput()
        {
            MenuItem subMenu = new MenuItem() { Header = "Enable/Disable Zone Input", };

            // Zone indices passed here are zero-based. The sub-builder adds one for display, so
            // index 0 shows as "Zone 1".
            MenuItem subMenuZ1 = MenuItem_Create_Sub_EnableDisableZoneXInputs(0);
            MenuItem subMenuZ2 = MenuItem_Create_Sub_EnableDisableZoneXInputs(1);
            MenuItem subMenuZ3 = MenuItem_Create_Sub_EnableDisableZoneXInputs(2);
            MenuItem subMenuZ4 = MenuItem_Create_Sub_EnableDisableZoneXInputs(3);
            subMenu.Items.Add(subMenuZ1);
            subMenu.Items.Add(subMenuZ2);
            subMenu.Items.Add(subMenuZ3);
            subMenu.Items.Add(subMenuZ4);

            // The cast needs Application.Current.MainWindow to be a MainWindow instance; any other
            // window type throws here. For models other than ZONEMIX8 the menu stops at four
            // zones.
            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
            {
                MenuItem subMenuZ5 = MenuItem_Create_Sub_EnableDisableZoneXInputs(4);
                MenuItem subMenuZ6 = MenuItem_Create_Sub_EnableDisableZoneXInputs(5);
                MenuItem subMenuZ7 = MenuItem_Create_Sub_EnableDisableZoneXInputs(6);
                MenuItem subMenuZ8 = MenuItem_Create_Sub_EnableDisableZoneXInputs(7);
                subMenu.Items.Add(subMenuZ5);
                subMenu.Items.Add(subMenuZ6);
                subMenu.Items.Add(subMenuZ7);
                subMenu.Items.Add(subMenuZ8);
            }

            return subMenu;
        }

        /// <summary>
        /// Builds the seven input leaves for one zone: inputs 1–6 and a local input. zoneIndex is
        /// zero-based, and the callers in this file pass only 0 to 7.
        /// </summary>
        private MenuItem MenuItem_Create_Sub_EnableDisableZoneXInputs(int zoneIndex)
        {
            // The flag is true only for the WP4S, WP4S_EU, WP4M and WP4M_EU types. It goes
            // unchanged into every input command of this zone, including the local-input item,
            // which is built whatever the flag's value.
            bool includeLocalInput = ActiveRemoteControlType == RemoteControlEnumType.WP4S || ActiveRemoteControlType == RemoteControlEnumType.WP4S_EU || ActiveRemoteControlType == RemoteControlEnumType.WP4M || ActiveRemoteControlType == RemoteControlEnumType.WP4M_EU;

            //--Sub menus
            MenuItem subMenuZx = new MenuItem() { Header = $"Enable/Disable Zone {zoneIndex + 1} Inputs" };
            //--Sub menu items: inputs | row 1
            MenuItem subMenuItemInput1 = new MenuItem() { Header = $"Enable/Disable Zone {zoneIndex + 1} Input 1", Tag = new MenuItemData { Tag = $"mu0{zoneIndex}00", Command = helper_AccCmdBldr.Helper_GetCommand_EnableDisableZoneXInputY(zoneIndex, 0, includeLocalInput) } };
            // The tag is "mu0" plus the zero-based zone index plus a two-digit zero-based input
            // index. For example, zoneIndex 2 and input 2 give "mu0201". With single-digit indices
            // every tag stays six characters long.
            MenuItem subMenuItemInput2 = new MenuItem() { Header = $"Enable/Disable Zone {zoneIndex + 1} Input 2", Tag = new MenuItemData { Tag = $"mu0{zoneIndex}01", Command = helper_AccCmdBldr.Helper_GetCommand_EnableDisableZoneXInputY(zoneIndex, 1, includeLocalInput) } };
            MenuItem subMenuItemInput3 = new MenuItem() { Header = $"Enable/Disable Zone {zoneIndex + 1} Input 3", Tag = new MenuItemData { Tag = $"mu0{zoneIndex}02", Command = helper_AccCmdBldr.Helper_GetCommand_EnableDisableZoneXInputY(zoneIndex, 2, includeLocalInput) } };
            // The header counts inputs from 1 while the command and tag count from 0, so "Input 4"
            // maps to input index 3 and tag suffix "03".
            MenuItem subMenuItemInput4 = new MenuItem() { Header = $"Enable/Disable Zone {zoneIndex + 1} Input 4", Tag = new MenuItemData { Tag = $"mu0{zoneIndex}03", Command = helper_AccCmdBldr.Helper_GetCommand_EnableDisableZoneXInputY(zoneIndex, 3, includeLocalInput) } };
            //--Sub menu items: inputs | row 2
            MenuItem subMenuItemInput5 = new MenuItem() { Header = $"Enable/Disable Zone {zoneIndex + 1} Input 5", Tag = new MenuItemData { Tag = $"mu0{zoneIndex}04", Command = helper_AccCmdBldr.Helper_GetCommand_EnableDisableZoneXInputY(zoneIndex, 4, includeLocalInput) } };
            // Inputs 5 and 6 follow the same pattern, with indices 4 and 5 and suffixes "04" and
            // "05".
            MenuItem subMenuItemInput6 = new MenuItem() { Header = $"Enable/Disable Zone {zoneIndex + 1} Input 6", Tag = new MenuItemData { Tag = $"mu0{zoneIndex}05", Command = helper_AccCmdBldr.Helper_GetCommand_EnableDisableZoneXInputY(zoneIndex, 5, includeLocalInput) } };
            // The local input takes the tag suffix "06", next after the six numbered inputs, but
            // its command input argument is zoneIndex + 10. For zoneIndex 3 the tag is "mu0306"
            // and the command gets input 13, so each zone passes a different value here, from 10
            // to 17.
            MenuItem subMenuItemInputLocal = new MenuItem() { Header = $"Enable/Disable Zone {zoneIndex + 1} Local Input", Tag = new MenuItemData { Tag = $"mu0{zoneIndex}06", Command = helper_AccCmdBldr.Helper_GetCommand_EnableDisableZoneXInputY(zoneIndex, (zoneIndex + 10), includeLocalInput) } };
            //--Event Handlers
            subMenuItemInput1.Click += MenuItemClicked;
            subMenuItemInput2.Click += MenuItemClicked;
            subMenuItemInput3.Click += MenuItemClicked;
            subMenuItemInput4.Click += MenuItemClicked;
            subMenuItemInput5.Click += MenuItemClicked;
            subMenuItemInput6.Click += MenuItemClicked;
            // The local-input item shares the same handler. The handler tells items apart only
            // through the MenuItemData each one carries.
            subMenuItemInputLocal.Click += MenuItemClicked;
            //--Do not forget to add them
            subMenuZx.Items.Add(subMenuItemInput1);
            subMenuZx.Items.Add(subMenuItemInput2);
            subMenuZx.Items.Add(subMenuItemInput3);
            subMenuZx.Items.Add(subMenuItemInput4);
            subMenuZx.Items.Add(subMenuItemInput5);
            subMenuZx.Items.Add(subMenuItemInput6);
            // The order of the Add calls sets the display order: inputs 1–6 first, then the local
            // input.
            subMenuZx.Items.Add(subMenuItemInputLocal);

            // The returned parent has no Click handler, so clicking the zone header only opens its
            // submenu.
            return subMenuZx;
        }

        /// <summary>
        /// Builds one volume-up leaf per zone inline, without a per-zone helper, because each zone
        /// needs only one command.
        /// </summary>
        private MenuItem MenuItem_Create_All_VolumeUpZoneMaster()
        {
            MenuItem subMenu = new MenuItem() { Header = "Volume Up Zone Master", };

            // These codes number zones from one with two digits ("vu01" for index 0). Unlike the
            // "mu" input codes, which use the zero-based index, they cannot be derived from the
            // index string directly.
            MenuItem subMenuZ1 = new MenuItem() { Header = "Volume Up Zone 1 Master", Tag = new MenuItemData { Tag = "vu01", Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXVolUp(0) } };
            MenuItem subMenuZ2 = new MenuItem() { Header = "Volume Up Zone 2 Master", Tag = new MenuItemData { Tag = "vu02", Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXVolUp(1) } };
            MenuItem subMenuZ3 = new MenuItem() { Header = "Volume Up Zone 3 Master", Tag = new MenuItemData { Tag = "vu03", Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXVolUp(2) } };
            MenuItem subMenuZ4 = new MenuItem() { Header = "Volume Up Zone 4 Master", Tag = new MenuItemData { Tag = "vu04", Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXVolUp(3) } };

            subMenuZ1.Click += MenuItemClicked;
            subMenuZ2.Click += MenuItemClicked;
            subMenuZ3.Click += MenuItemClicked;
            subMenuZ4.Click += MenuItemClicked;
            subMenu.Items.Add(subMenuZ1);
            subMenu.Items.Add(subMenuZ2);
            subMenu.Items.Add(subMenuZ3);
            subMenu.Items.Add(subMenuZ4);

            // The same ZONEMIX8 check as the other zone menus. Zones 5–8 get codes "vu05" to
            // "vu08" and indices 4 to 7.
            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
            {
                MenuItem subMenuZ5 = new MenuItem() { Header = "Volume Up Zone 5 Master", Tag = new MenuItemData { Tag = "vu05", Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXVolUp(4) } };
                MenuItem subMenuZ6 = new MenuItem() { Header = "Volume Up Zone 6 Master", Tag = new MenuItemData { Tag = "vu06", Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXVolUp(5) } };
                MenuItem subMenuZ7 = new MenuItem() { Header = "Volume Up Zone 7 Master", Tag = new MenuItemData { Tag = "vu07", Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXVolUp(6) } };
                MenuItem subMenuZ8 = new MenuItem() { Header = "Volume Up Zone 8 Master", Tag = new MenuItemData { Tag = "vu08", Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXVolUp(7) } };

                // Handlers and Add calls for the extra zones mirror zones 1–4. Leaving either out
                // would show a dead item or hide a working one.
                subMenuZ5.Click += MenuItemClicked;
                subMenuZ6.Click += MenuItemClicked;
                subMenuZ7.Click += MenuItemClicked;
                subMenuZ8.Click += MenuItemClicked;
                subMenu.Items.Add(subMenuZ5);
                subMenu.Items.Add(subMenuZ6);
                subMenu.Items.Add(subMenuZ7);
                subMenu.Items.Add(subMenuZ8);
            }
            return subMenu;
        }

        /// <summary>
        /// Mirrors the volume-up builder, with "vd" codes and the helper's volume-down getter.
        /// </summary>
        private MenuItem MenuItem_Create_All_VolumeDownZoneMaster()
        {
            MenuItem subMenu = new MenuItem() { Header = "Volume Down Zone Master", };

            // Index 0 maps to "vd01" and header "Zone 1". Each code's number is always the index
            // plus one.
            MenuItem subMenuZ1 = new MenuItem() { Header = "Volume Down Zone 1 Master", Tag = new MenuItemData { Tag = "vd01", Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXVolDown(0) } };
            MenuItem subMenuZ2 = new MenuItem() { Header = "Volume Down Zone 2 Master", Tag = new MenuItemData { Tag = "vd02", Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXVolDown(1) } };
            MenuItem subMenuZ3 = new MenuItem() { Header = "Volume Down Zone 3 Master", Tag = new MenuItemData { Tag = "vd03", Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXVolDown(2) } };
            MenuItem subMenuZ4 = new MenuItem() { Header = "Volume Down Zone 4 Master", Tag = new MenuItemData { Tag = "vd04", Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXVolDown(3) } };

            subMenuZ1.Click += MenuItemClicked;
            subMenuZ2.Click += MenuItemClicked;
            subMenuZ3.Click += MenuItemClicked;
            subMenuZ4.Click += MenuItemClicked;
            subMenu.Items.Add(subMenuZ1);
            subMenu.Items.Add(subMenuZ2);
            subMenu.Items.Add(subMenuZ3);
            subMenu.Items.Add(subMenuZ4);

            // Zones 5–8 appear only for ZONEMIX8, giving eight leaves in total; otherwise there
            // are four.
            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
            {
                MenuItem subMenuZ5 = new MenuItem() { Header = "Volume Down Zone 5 Master", Tag = new MenuItemData { Tag = "vd05", Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXVolDown(4) } };
                MenuItem subMenuZ6 = new MenuItem() { Header = "Volume Down Zone 6 Master", Tag = new MenuItemData { Tag = "vd06", Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXVolDown(5) } };
                MenuItem subMenuZ7 = new MenuItem() { Header = "Volume Down Zone 7 Master", Tag = new MenuItemData { Tag = "vd07", Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXVolDown(6) } };
                MenuItem subMenuZ8 = new MenuItem() { Header = "Volume Down Zone 8 Master", Tag = new MenuItemData { Tag = "vd08", Command = helper_AccCmdBldr.Helper_GetCommand_ZoneXVolDown(7) } };

                subMenuZ5.Click += MenuItemClicked;
                subMenuZ6.Click += MenuItemClicked;
                subMenuZ7.Click += MenuItemClicked;
                subMenuZ8.Click += MenuItemClicked;
                subMenu.Items.Add(subMenuZ5);
                subMenu.Items.Add(subMenuZ6);
                subMenu.Items.Add(subMenuZ7);
                subMenu.Items.Add(subMenuZ8);
            }

            return subMenu;
        }

        /// <summary>
        /// Same structure as the volume builders, with "vm" codes and a command from the helper's
        /// volume-and-mute getter for each zone's master.
        /// </summary>
        private MenuItem MenuItem_Create_All_VolumeandMuteZoneMaster()
        {
            MenuItem subMenu = new MenuItem() { Header = "Volume and Mute Zone Master" };

            // The code for index 3 is "vm04", matching the header "Zone 4".
            MenuItem subMenuZ1 = new MenuItem() { Header = "Volume and Mute Zone 1 Master", Tag = new MenuItemData { Tag = "vm01", Command = helper_AccCmdBldr.Helper_GetCommand_VolumeAndMuteZoneXMaster(0) } };
            MenuItem subMenuZ2 = new MenuItem() { Header = "Volume and Mute Zone 2 Master", Tag = new MenuItemData { Tag = "vm02", Command = helper_AccCmdBldr.Helper_GetCommand_VolumeAndMuteZoneXMaster(1) } };
            MenuItem subMenuZ3 = new MenuItem() { Header = "Volume and Mute Zone 3 Master", Tag = new MenuItemData { Tag = "vm03", Command = helper_AccCmdBldr.Helper_GetCommand_VolumeAndMuteZoneXMaster(2) } };
            MenuItem subMenuZ4 = new MenuItem() { Header = "Volume and Mute Zone 4 Master", Tag = new MenuItemData { Tag = "vm04", Command = helper_AccCmdBldr.Helper_GetCommand_VolumeAndMuteZoneXMaster(3) } };

            subMenuZ1.Click += MenuItemClicked;
            subMenuZ2.Click += MenuItemClicked;
            subMenuZ3.Click += MenuItemClicked;
            subMenuZ4.Click += MenuItemClicked;
            subMenu.Items.Add(subMenuZ1);
            subMenu.Items.Add(subMenuZ2);
            subMenu.Items.Add(subMenuZ3);
            subMenu.Items.Add(subMenuZ4);

            // This gate reads ZONEMIXMODEL again instead of sharing a value with the other
            // builders, so each menu reflects the model at its own build time.
            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
            {
                MenuItem subMenuZ5 = new MenuItem() { Header = "Volume and Mute Zone 5 Master", Tag = new MenuItemData { Tag = "vm05", Command = helper_AccCmdBldr.Helper_GetCommand_VolumeAndMuteZoneXMaster(4) } };
                MenuItem subMenuZ6 = new MenuItem() { Header = "Volume and Mute Zone 6 Master", Tag = new MenuItemData { Tag = "vm06", Command = helper_AccCmdBldr.Helper_GetCommand_VolumeAndMuteZoneXMaster(5) } };
                MenuItem subMenuZ7 = new MenuItem() { Header = "Volume and Mute Zone 7 Master", Tag = new MenuItemData { Tag = "vm07", Command = helper_AccCmdBldr.Helper_GetCommand_VolumeAndMuteZoneXMaster(6) } };
                MenuItem subMenuZ8 = new MenuItem() { Header = "Volume and Mute Zone 8 Master", Tag = new MenuItemData { Tag = "vm08", Command = helper_AccCmdBldr.Helper_GetCommand_VolumeAndMuteZoneXMaster(7) } };

                subMenuZ5.Click += MenuItemClicked;
                subMenuZ6.Click += MenuItemClicked;
                subMenuZ7.Click += MenuItemClicked;
                subMenuZ8.Click += MenuItemClicked;
                subMenu.Items.Add(subMenuZ5);
                subMenu.Items.Add(subMenuZ6);
                subMenu.Items.Add(subMenuZ7);
                subMenu.Items.Add(subMenuZ8);
            }

            return subMenu;
        }

        /// <summary>
        /// Lists ten presets whatever the zone-mixer model, since no ZONEMIX8 check is made here.
        /// </summary>
        private MenuItem MenuItem_Create_All_RecallGlobalPreset()
        {
            MenuItem subMenu = new MenuItem() { Header = "Recall Global Preset", };
            // Variable suffixes R00–R09 follow the zero-based argument, while headers and codes
            // count from one. Index 9 becomes "Recall Global Preset 10" with code "rp10", the only
            // code here whose number has two nonzero digits.
            MenuItem subMenu_R00 = new MenuItem() { Header = "Recall Global Preset 1", Tag = new MenuItemData { Tag = "rp01", Command = helper_AccCmdBldr.Helper_GetCommand_RecallGlobalPresetX(0) } };
            MenuItem subMenu_R01 = new MenuItem() { Header = "Recall Global Preset 2", Tag = new MenuItemData { Tag = "rp02", Command = helper_AccCmdBldr.Helper_GetCommand_RecallGlobalPresetX(1) } };
            MenuItem subMenu_R02 = new MenuItem() { Header = "Recall Global Preset 3", Tag = new MenuItemData { Tag = "rp03", Command = helper_AccCmdBldr.Helper_GetCommand_RecallGlobalPresetX(2) } };
            MenuItem subMenu_R03 = new MenuItem() { Header = "Recall Global Preset 4", Tag = new MenuItemData { Tag = "rp04", Command = helper_AccCmdBldr.Helper_GetCommand_RecallGlobalPresetX(3) } };
            MenuItem subMenu_R04 = new MenuItem() { Header = "Recall Global Preset 5", Tag = new MenuItemData { Tag = "rp05", Command = helper_AccCmdBldr.Helper_GetCommand_RecallGlobalPresetX(4) } };
            MenuItem subMenu_R05 = new MenuItem() { Header = "Recall Global Preset 6", Tag = new MenuItemData { Tag = "rp06", Command = helper_AccCmdBldr.Helper_GetCommand_RecallGlobalPresetX(5) } };
            MenuItem subMenu_R06 = new MenuItem() { Header = "Recall Global Preset 7", Tag = new MenuItemData { Tag = "rp07", Command = helper_AccCmdBldr.Helper_GetCommand_RecallGlobalPresetX(6) } };
            MenuItem subMenu_R07 = new MenuItem() { Header = "Recall Global Preset 8", Tag = new MenuItemData { Tag = "rp08", Command = helper_AccCmdBldr.Helper_GetCommand_RecallGlobalPresetX(7) } };
            MenuItem subMenu_R08 = new MenuItem() { Header = "Recall Global Preset 9", Tag = new MenuItemData { Tag = "rp09", Command = helper_AccCmdBldr.Helper_GetCommand_RecallGlobalPresetX(8) } };
            MenuItem subMenu_R09 = new MenuItem() { Header = "Recall Global Preset 10", Tag = new MenuItemData { Tag = "rp10", Command = helper_AccCmdBldr.Helper_GetCommand_RecallGlobalPresetX(9) } };

            // Each of the ten leaves must be subscribed one by one. Any preset left out would show
            // but do nothing when clicked.
            subMenu_R00.Click += MenuItemClicked;
            subMenu_R01.Click += MenuItemClicked;
            subMenu_R02.Click += MenuItemClicked;
            subMenu_R03.Click += MenuItemClicked;
            subMenu_R04.Click += MenuItemClicked;
            subMenu_R05.Click += MenuItemClicked;
            subMenu_R06.Click += MenuItemClicked;
            subMenu_R07.Click += MenuItemClicked;
            subMenu_R08.Click += MenuItemClicked;
            subMenu_R09.Click += MenuItemClicked;
            subMenu.Items.Add(subMenu_R00);
            subMenu.Items.Add(subMenu_R01);
            subMenu.Items.Add(subMenu_R02);
            subMenu.Items.Add(subMenu_R03);
            subMenu.Items.Add(subMenu_R04);
            subMenu.Items.Add(subMenu_R05);
            subMenu.Items.Add(subMenu_R06);
            subMenu.Items.Add(subMenu_R07);
            subMenu.Items.Add(subMenu_R08);
            subMenu.Items.Add(subMenu_R09);

            return subMenu;
        }

        /// <summary>
        /// Builds a flat list of five tone leaves, one per PriorityTones value used here, with no
        /// zone submenus and no zone-model check.
        /// </summary>
        private MenuItem MenuItem_Create_All_TriggerPriorityTone()
        {
            //--Menu Item Global
            MenuItem menuItemGl = new MenuItem() { Header = "Trigger Priority Tone", };
            //--Sub menus and sub menu items: priority tones
            bool includeLocalInput = ActiveRemoteControlType == RemoteControlEnumType.WP4S || ActiveRemoteControlType == RemoteControlEnumType.WP4S_EU || ActiveRemoteControlType == RemoteControlEnumType.WP4M || ActiveRemoteControlType == RemoteControlEnumType.WP4M_EU;
            // Codes "to01" to "to05" follow list order, EVAC first. Every tone command gets the
            // same includeLocalInput flag, computed the same way as in the zone input builder.
            MenuItem subMenuItemT1 = new MenuItem() { Header = "Trigger EVAC Tone", Tag = new MenuItemData { Tag = "to01", Command = helper_AccCmdBldr.Helper_GetCommand_TriggerPriorityTones(PriorityTones.EVAC, includeLocalInput) } };
            MenuItem subMenuItemT2 = new MenuItem() { Header = "Trigger ALERT Tone", Tag = new MenuItemData { Tag = "to02", Command = helper_AccCmdBldr.Helper_GetCommand_TriggerPriorityTones(PriorityTones.ALERT, includeLocalInput) } };
            MenuItem subMenuItemT3 = new MenuItem() { Header = "Trigger INTRUDER Tone", Tag = new MenuItemData { Tag = "to03", Command = helper_AccCmdBldr.Helper_GetCommand_TriggerPriorityTones(PriorityTones.INTRUDER, includeLocalInput) } };
            MenuItem subMenuItemT4 = new MenuItem() { Header = "Trigger BELL Tone", Tag = new MenuItemData { Tag = "to04", Command = helper_AccCmdBldr.Helper_GetCommand_TriggerPriorityTones(PriorityTones.BELL, includeLocalInput) } };
            MenuItem subMenuItemT5 = new MenuItem() { Header = "Trigger CHIME Tone", Tag = new MenuItemData { Tag = "to05", Command = helper_AccCmdBldr.Helper_GetCommand_TriggerPriorityTones(PriorityTones.CHIME, includeLocalInput) } };
            //--Event Handlers
            subMenuItemT1.Click += MenuItemClicked;
            subMenuItemT2.Click += MenuItemClicked;
            subMenuItemT3.Click += MenuItemClicked;
            subMenuItemT4.Click += MenuItemClicked;
            // All five tone leaves share MenuItemClicked, like the command items elsewhere in this
            // file.
            subMenuItemT5.Click += MenuItemClicked;
            //--Do not forget to add them
            menuItemGl.Items.Add(subMenuItemT1);
            menuItemGl.Items.Add(subMenuItemT2);
            menuItemGl.Items.Add(subMenuItemT3);
            menuItemGl.Items.Add(subMenuItemT4);
            // Add order sets display order: EVAC, ALERT, INTRUDER, BELL, CHIME.
            menuItemGl.Items.Add(subMenuItemT5);

            return menuItemGl;
        }

        /// <summary>
        /// Groups per-zone submenus from MenuItem_Create_Sub_VolumeAndMuteZoneXInputs in the same
        /// shape as the enable/disable input menu. This method attaches no handlers itself.
        /// </summary>
        private MenuItem MenuItem_Create_All_VolumeandMuteZoneInputs()
        {
            MenuItem subMenu = new MenuItem() { Header = "Volume and Mute Zone Inputs" };

            // Zero-based indices 0–3 are always added. The returned submenus go in as they are.
            MenuItem subMenuZ1 = MenuItem_Create_Sub_VolumeAndMuteZoneXInputs(0);
            MenuItem subMenuZ2 = MenuItem_Create_Sub_VolumeAndMuteZoneXInputs(1);
            MenuItem subMenuZ3 = MenuItem_Create_Sub_VolumeAndMuteZoneXInputs(2);
            MenuItem subMenuZ4 = MenuItem_Create_Sub_VolumeAndMuteZoneXInputs(3);
            subMenu.Items.Add(subMenuZ1);
            subMenu.Items.Add(subMenuZ2);
            subMenu.Items.Add(subMenuZ3);
            subMenu.Items.Add(subMenuZ4);

            // Zones 5–8, as indices 4 to 7, are added only for ZONEMIX8, so the submenu holds four
            // or eight children.
            if (((MainWindow)Application.Current.MainWindow).ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX8)
            {
                MenuItem subMenuZ5 = MenuItem_Create_Sub_VolumeAndMuteZoneXInputs(4);
                MenuItem subMenuZ6 = MenuItem_Create_Sub_VolumeAndMuteZoneXInputs(5);
                MenuItem subMenuZ7 = MenuItem_Create_Sub_VolumeAndMuteZoneXInputs(6);
                MenuItem subMenuZ8 = MenuItem_Create_Sub_VolumeAndMuteZoneXInputs(7);
                subMenu.Items.Add(subMenuZ5);
                subMenu.Items.Add(subMenuZ6);
                subMenu.Items.Add(subMenuZ7);
                subMenu.Items.Add(subMenuZ8);
            }

            return subMenu;
        }
    }
}
