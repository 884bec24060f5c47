/*
 * Rebuilds one wall-panel tab from the saved state of the remote in slot tabItem_index, and can be
 * run again whenever that state changes. Every input handler is detached first, the scheduler
 * configuration and zone selectors are reset, and then either the online serial-number handshake
 * runs or, in offline demo mode, a fixed remote type and serial are assigned from the tab index.
 * The value then held in ActiveRemoteControlType picks which one of eleven control grids is shown,
 * plus the model text, the GPO button and the menu items that go with it. The stored name and
 * read-back configuration fill the fields, demo mode overwrites the read-back labels, and only
 * then are all handlers attached again. Because each handler is removed before it is added,
 * repeated calls leave it attached once rather than once per call.
 */
using System;
using System.IO.Packaging;
using System.IO.Ports;
using System.Linq;
using System.Net.Mime;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.TextFormatting;
using System.Windows.Threading;
using Color = System.Windows.Media.Color;
using FontFamily = System.Windows.Media.FontFamily;
using Image = System.Windows.Controls.Image;
using MessageBox = System.Windows.MessageBox;
using Panel = System.Windows.Controls.Panel;
using Size = System.Windows.Size;
using SystemColors = System.Drawing.SystemColors;
using RallaRex.Repository;
using System.Security.Policy;
using RallaRex.Scheduler;
using DevComponents.WpfSchedule;
using static RallaRex.Usercontrols.RemoteWindow_TabItem;
using System.Windows.Media.Media3D;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.ToolBar;

namespace RallaRex.Usercontrols
{
    public partial class RemoteWindow_TabItem : System.Windows.Controls.UserControl
    {
        // This function is to support the Online mode and Offline mode. 
        // Update each UIs value once triggered in 
        #region Update form function
        public void UpdateFormValues()
        {
            // Done before anything else in the method, so the scheduler reload, the readback and
            // the handlers reattached at the end all run with the version already back at 1.
            AccJSONVersion = 1; // reset the Json Version to 1
            // Reassigns the schedulerRepository field from the helper's result on every refresh,
            // so the tab works with what the helper returns now and not with whatever the field
            // held after an earlier call.
            schedulerRepository = SchedulerHelper.Helper_RetrieveAndReturnSavedSchedulerConfigurations();

            // Detach the event handler callback
            toggle_identify.Checked -= Toggle_identify_Clicked;
            // Identify is subscribed through both Checked and Unchecked with one handler, so both
            // subscriptions are removed here and both are restored near the end. Removing a
            // handler that is not attached does nothing on a C# event, so the first call on a new
            // tab is harmless.
            toggle_identify.Unchecked -= Toggle_identify_Clicked;
            // These three buttons are wired through Click, unlike most inputs in this method,
            // which use PreviewMouseDown. Each is reattached with its own handler at the end.
            button_controlX_discover.Click -= Button_controlX_discover_Clicked;
            button_controlX_disconnect.Click -= Button_controlX_disconnect_Clicked;
            button_controlX_new_device.Click -= Button_controlX_new_device_Clicked;
            button_GPO_settings.Click -= Button_GPO_settings_Clicked;
            // PreviewMouseDown is a tunnelling event, so the handler runs before the button's own
            // mouse handling. It is reattached first in the block at the end of the method.
            button_controlX_device_name.PreviewMouseDown -= Button_controlX_device_name_Clicked;

            // All five WP4R inputs, the four buttons and the rotary, share this single handler.
            // Each of the five is detached here and attached again at the end, so none of them
            // stays subscribed twice.
            textBox_remote_4ButtonsWithVol_button1.PreviewMouseDown -= textBox_remote_4ButtonsWithVol_buttonX_WP4R_Clicked;
            textBox_remote_4ButtonsWithVol_button2.PreviewMouseDown -= textBox_remote_4ButtonsWithVol_buttonX_WP4R_Clicked;
            textBox_remote_4ButtonsWithVol_button3.PreviewMouseDown -= textBox_remote_4ButtonsWithVol_buttonX_WP4R_Clicked;
            textBox_remote_4ButtonsWithVol_button4.PreviewMouseDown -= textBox_remote_4ButtonsWithVol_buttonX_WP4R_Clicked;
            textBox_remote_4ButtonsWithVol_rotary.PreviewMouseDown -= textBox_remote_4ButtonsWithVol_buttonX_WP4R_Clicked;
            // The WPVOL rotary has its own handler, separate from the rotary of the WP4R group
            // above, and is detached and reattached in the same way.
            textBox_remote_VolRotary_rotary.PreviewMouseDown -= textBox_remote_VolRotary_buttonX_WPVOL_Clicked;

            // The ten WP10 button boxes share one handler. All ten lines must stay in step with
            // the ten reattach lines further down, or a box would end up with no handler or with
            // two.
            textBox_remote_10Buttons_button1.PreviewMouseDown -= textBox_remote_10Buttons_buttonX_Clicked;
            textBox_remote_10Buttons_button2.PreviewMouseDown -= textBox_remote_10Buttons_buttonX_Clicked;
            textBox_remote_10Buttons_button3.PreviewMouseDown -= textBox_remote_10Buttons_buttonX_Clicked;
            textBox_remote_10Buttons_button4.PreviewMouseDown -= textBox_remote_10Buttons_buttonX_Clicked;
            textBox_remote_10Buttons_button5.PreviewMouseDown -= textBox_remote_10Buttons_buttonX_Clicked;
            textBox_remote_10Buttons_button6.PreviewMouseDown -= textBox_remote_10Buttons_buttonX_Clicked;
            textBox_remote_10Buttons_button7.PreviewMouseDown -= textBox_remote_10Buttons_buttonX_Clicked;
            textBox_remote_10Buttons_button8.PreviewMouseDown -= textBox_remote_10Buttons_buttonX_Clicked;
            textBox_remote_10Buttons_button9.PreviewMouseDown -= textBox_remote_10Buttons_buttonX_Clicked;
            textBox_remote_10Buttons_button10.PreviewMouseDown -= textBox_remote_10Buttons_buttonX_Clicked;

            // Custom Bluetooth mode
            radioButton_mode_alwaysforget.PreviewMouseDown -= RadioButton_connectionMode_Checked;
            // Both connection-mode radio buttons listen on PreviewMouseDown, not Checked. Setting
            // IsChecked from code, as the WPBT branch below does, therefore never runs this
            // handler, whether or not it is attached at that moment.
            radioButton_mode_rememberdevices.PreviewMouseDown -= RadioButton_connectionMode_Checked;

            // WPBT mode
            textbox_bluetoothName.TextChanged -= TextBox_bluetoothName_TextChanged;
            // WPF raises TextChanged for text set from code as well as for typing. While these two
            // are detached, any name or PIN written into the boxes during the refresh does not
            // reach their handlers. The PIN box also uses TextChanged, despite its handler's name.
            textbox_bluetoothPIN.TextChanged -= TextBox_bluetoothPIN_ValueChanged;

            // Like identify, the require-PIN toggle uses one handler for both Checked and
            // Unchecked, and setting IsChecked from code raises those events. Both halves are
            // removed here.
            toggle_requirePIN.Checked -= HorizontalToggleSwitch_requirePIN_Clicked;
            toggle_requirePIN.Unchecked -= HorizontalToggleSwitch_requirePIN_Clicked;

            toggle_pairingMode.Checked -= HorizontalToggleSwitch_pairingMode_Clicked;
            toggle_pairingMode.Unchecked -= HorizontalToggleSwitch_pairingMode_Clicked;

            // The timeout up-down is detached on ValueChanged and the phone-calling toggle on both
            // Checked and Unchecked, closing the non-EU Bluetooth group.
            UpDown_TimeoutPeriod.ValueChanged -= UpDown_timeoutPeriod_ValueChanged;
            toggle_supportPhoneCalling.Checked -= HorizontalToggleSwitch_phoneCalling_Clicked;
            toggle_supportPhoneCalling.Unchecked -= HorizontalToggleSwitch_phoneCalling_Clicked;


            // EU
            // Detach the Buttons click event handler   
            textBox_remote_4ButtonsWithVol_button1_WP4R_EU.PreviewMouseDown -= textBox_remote_4ButtonsWithVol_buttonX_WP4R_EU_Clicked;
            // The WP4R-EU group mirrors the WP4R group above: four buttons and a rotary sharing
            // one EU handler.
            textBox_remote_4ButtonsWithVol_button2_WP4R_EU.PreviewMouseDown -= textBox_remote_4ButtonsWithVol_buttonX_WP4R_EU_Clicked;
            textBox_remote_4ButtonsWithVol_button3_WP4R_EU.PreviewMouseDown -= textBox_remote_4ButtonsWithVol_buttonX_WP4R_EU_Clicked;
            textBox_remote_4ButtonsWithVol_button4_WP4R_EU.PreviewMouseDown -= textBox_remote_4ButtonsWithVol_buttonX_WP4R_EU_Clicked;
            textBox_remote_4ButtonsWithVol_rotary_WP4R_EU.PreviewMouseDown -= textBox_remote_4ButtonsWithVol_buttonX_WP4R_EU_Clicked;
            // The WPVOL-EU rotary, like the non-EU one, has a handler of its own.
            textBox_remote_VolRotary_rotary_WPVOL_EU.PreviewMouseDown -= textBox_remote_VolRotary_buttonX_WPVOL_EU_Clicked;

            // The four WP4S-EU button boxes share one handler, detached here and reattached in the
            // EU block at the end.
            textBox_remote_4Buttons_button1_WP4S_EU.PreviewMouseDown -= textBox_remote_4Buttons_buttonX_WP4S_EU_Clicked;
            textBox_remote_4Buttons_button2_WP4S_EU.PreviewMouseDown -= textBox_remote_4Buttons_buttonX_WP4S_EU_Clicked;
            textBox_remote_4Buttons_button3_WP4S_EU.PreviewMouseDown -= textBox_remote_4Buttons_buttonX_WP4S_EU_Clicked;
            textBox_remote_4Buttons_button4_WP4S_EU.PreviewMouseDown -= textBox_remote_4Buttons_buttonX_WP4S_EU_Clicked;

            // WP4S
            textBox_remote_4Buttons_button1_WP4S.PreviewMouseDown -= textBox_remote_4Buttons_buttonX_WP4S_Clicked;
            // The four WP4S button boxes share one handler, separate from the EU variant above.
            textBox_remote_4Buttons_button2_WP4S.PreviewMouseDown -= textBox_remote_4Buttons_buttonX_WP4S_Clicked;
            textBox_remote_4Buttons_button3_WP4S.PreviewMouseDown -= textBox_remote_4Buttons_buttonX_WP4S_Clicked;
            textBox_remote_4Buttons_button4_WP4S.PreviewMouseDown -= textBox_remote_4Buttons_buttonX_WP4S_Clicked;

            // WP4M-EU
            textBox_remote_4Buttons_button1_WP4M_EU.PreviewMouseDown -= textBox_remote_4Buttons_buttonX_WP4M_EU_Clicked;
            // The four WP4M-EU button boxes share one handler.
            textBox_remote_4Buttons_button2_WP4M_EU.PreviewMouseDown -= textBox_remote_4Buttons_buttonX_WP4M_EU_Clicked;
            textBox_remote_4Buttons_button3_WP4M_EU.PreviewMouseDown -= textBox_remote_4Buttons_buttonX_WP4M_EU_Clicked;
            textBox_remote_4Buttons_button4_WP4M_EU.PreviewMouseDown -= textBox_remote_4Buttons_buttonX_WP4M_EU_Clicked;

            // WP4M
            textBox_remote_4Buttons_button1_WP4M.PreviewMouseDown -= textBox_remote_4Buttons_buttonX_WP4M_Clicked;
            // The four WP4M button boxes share one handler, kept apart from the WP4M-EU handler.
            textBox_remote_4Buttons_button2_WP4M.PreviewMouseDown -= textBox_remote_4Buttons_buttonX_WP4M_Clicked;
            textBox_remote_4Buttons_button3_WP4M.PreviewMouseDown -= textBox_remote_4Buttons_buttonX_WP4M_Clicked;
            textBox_remote_4Buttons_button4_WP4M.PreviewMouseDown -= textBox_remote_4Buttons_buttonX_WP4M_Clicked;

            // Custom Bluetooth mode
            radioButton_mode_alwaysforget_WPBT_EU.PreviewMouseDown -= RadioButton_connectionMode_WPBT_EU_Checked;
            // The WPBT-EU radio buttons use PreviewMouseDown like their non-EU pair, so setting
            // their IsChecked from code would not reach the handler either.
            radioButton_mode_rememberdevices_WPBT_EU.PreviewMouseDown -= RadioButton_connectionMode_WPBT_EU_Checked;

            // WPBT mode
            textbox_bluetoothName_WPBT_EU.TextChanged -= TextBox_bluetoothName_WPBT_EU_TextChanged;
            // The WPBT-EU Bluetooth settings mirror the non-EU group control for control: the name
            // and PIN boxes on TextChanged, two toggles on both Checked and Unchecked, the timeout
            // on ValueChanged and the phone-calling toggle.
            textbox_bluetoothPIN_WPBT_EU.TextChanged -= TextBox_bluetoothPIN_WPBT_EU_ValueChanged;
            toggle_requirePIN_WPBT_EU.Checked -= HorizontalToggleSwitch_requirePIN_WPBT_EU_Clicked;
            toggle_requirePIN_WPBT_EU.Unchecked -= HorizontalToggleSwitch_requirePIN_WPBT_EU_Clicked;
            toggle_pairingMode_WPBT_EU.Checked -= HorizontalToggleSwitch_pairingMode_WPBT_EU_Clicked;
            toggle_pairingMode_WPBT_EU.Unchecked -= HorizontalToggleSwitch_pairingMode_WPBT_EU_Clicked;
            // The EU timeout up-down is detached on ValueChanged, as its non-EU pair is.
            UpDown_TimeoutPeriod_WPBT_EU.ValueChanged -= UpDown_timeoutPeriod_WPBT_EU_ValueChanged;
            toggle_supportPhoneCalling_WPBT_EU.Checked -= HorizontalToggleSwitch_phoneCalling_WPBT_EU_Clicked;
            toggle_supportPhoneCalling_WPBT_EU.Unchecked -= HorizontalToggleSwitch_phoneCalling_WPBT_EU_Clicked;

            // The zone-selector subscriptions are removed through a helper and restored by
            // Helper_AddCallbackHandlerZoneSelectors at the very end. Those two calls must stay
            // paired, like the explicit lines around them.
            Helper_RemoveCallbackHandlerZoneSelectors();

            // Reset any Zone or general selector from previous config
            Helper_HideAllZoneSelector();

            // After logging the tab index, the method splits on OfflineModeFlag. Online, the
            // serial-number handshake helper runs. Offline, the block below is the only place in
            // this method that assigns ActiveRemoteControlType and the two serial fields, so
            // online the dispatch further down uses whatever value the type field holds when it is
            // reached.
            Console.WriteLine("UpdateFormValues Tab Item Index, " + tabItem_index.ToString());

            // Only when the Device is in online mode it will take action to do the hand shake
            if (!((MainWindow)System.Windows.Application.Current.MainWindow).OfflineModeFlag) { Helper_Tab_AllocateRemotesSerialNumber(); }

            // Special Override for demo mode
            if (((MainWindow)System.Windows.Application.Current.MainWindow).OfflineModeFlag)
            {
                // Demo mode maps each tab index from 0 to 10 to one fixed remote type and serial.
                // For example, index 1 gives WP10 with short serial FNA00001 and full serial
                // NSNN2209FNA00001. Any index outside 0 to 10 matches no branch and leaves the
                // type and serial fields unchanged.
                if (tabItem_index == 0)
                {
                    // Each demo branch sets the remote type, the short serial and the full serial,
                    // and then calls the config generator with 1 and the same short serial.
                    ActiveRemoteControlType = RemoteControlEnumType.WP4R;
                    tabItem_serialNumberShort = "FPA00001";
                    tabItem_serialNumberFull = "NSNN2209FPA00001";
                    // The short serial passed here is the same string just stored in
                    // tabItem_serialNumberShort. Both must change together if a demo serial is
                    // edited.
                    Helper_ConfigFiles_GenerateFunctionalConfig(1, "FPA00001");

                    // Hide the Zone button on total Demo mode state
                    for (int i = 0; i < 4; i++)
                    {
                        // WP4R has four buttons, so selectors 0 to 3 are hidden for this type.
                        Helper_HideZoneSelector(ActiveRemoteControlType, i);
                    }
                }
                else if (tabItem_index == 1)
                {
                    ActiveRemoteControlType = RemoteControlEnumType.WP10;
                    tabItem_serialNumberShort = "FNA00001";
                    tabItem_serialNumberFull = "NSNN2209FNA00001";
                    // WP10 passes its own short serial to the generator, following the same
                    // pattern as the other demo branches.
                    Helper_ConfigFiles_GenerateFunctionalConfig(1, "FNA00001");

                    // Hide the Zone button on total Demo mode state
                    for (int i = 0; i < 10; i++)
                    {
                        // For WP10 the loop runs over ten selectors, 0 to 9, one for each of its
                        // buttons. The four-button types loop only to 3.
                        Helper_HideZoneSelector(ActiveRemoteControlType, i);
                    }
                }
                else if (tabItem_index == 2)
                {
                    // The WPVOL demo branch hides no zone selectors, so for tab 2 the selectors
                    // keep whatever state Helper_HideAllZoneSelector left them in.
                    ActiveRemoteControlType = RemoteControlEnumType.WPVOL;
                    tabItem_serialNumberShort = "FQA00001";
                    tabItem_serialNumberFull = "NSNN2209FQA00001";
                    Helper_ConfigFiles_GenerateFunctionalConfig(1, "FQA00001");
                }
                else if (tabItem_index == 3)
                {
                    // The WPBT demo branch also has no selector loop.
                    ActiveRemoteControlType = RemoteControlEnumType.WPBT;
                    tabItem_serialNumberShort = "FRA00001";
                    tabItem_serialNumberFull = "NSNN2209FRA00001";
                    Helper_ConfigFiles_GenerateFunctionalConfig(1, "FRA00001");
                }
                else if (tabItem_index == 4)
                {
                    // WP4S hides selectors 0 to 3, the same as WP4R.
                    ActiveRemoteControlType = RemoteControlEnumType.WP4S;
                    tabItem_serialNumberShort = "GTA00001";
                    tabItem_serialNumberFull = "NSNN2209GTA00001";
                    Helper_ConfigFiles_GenerateFunctionalConfig(1, "GTA00001");

                    // Hide the Zone button on total Demo mode state
                    for (int i = 0; i < 4; i++)
                    {
                        Helper_HideZoneSelector(ActiveRemoteControlType, i);
                    }
                }
                else if (tabItem_index == 5)
                {
                    // WP4S-EU follows the same four-selector pattern.
                    ActiveRemoteControlType = RemoteControlEnumType.WP4S_EU;
                    tabItem_serialNumberShort = "GSA00001";
                    tabItem_serialNumberFull = "NSNN2209GSA00001";
                    Helper_ConfigFiles_GenerateFunctionalConfig(1, "GSA00001");

                    // Hide the Zone button on total Demo mode state
                    for (int i = 0; i < 4; i++)
                    {
                        Helper_HideZoneSelector(ActiveRemoteControlType, i);
                    }
                }
                else if (tabItem_index == 6)
                {
                    // WP4R-EU hides selectors 0 to 3, the same as its non-EU type.
                    ActiveRemoteControlType = RemoteControlEnumType.WP4R_EU;
                    tabItem_serialNumberShort = "GHA00001";
                    tabItem_serialNumberFull = "NSNN2209GHA00001";
                    Helper_ConfigFiles_GenerateFunctionalConfig(1, "GHA00001");

                    // Hide the Zone button on total Demo mode state
                    for (int i = 0; i < 4; i++)
                    {
                        Helper_HideZoneSelector(ActiveRemoteControlType, i);
                    }
                }
                else if (tabItem_index == 7)
                {
                    // Unlike the non-EU WPVOL branch for tab 2, the WPVOL-EU branch does hide
                    // selectors 0 to 3.
                    ActiveRemoteControlType = RemoteControlEnumType.WPVOL_EU;
                    tabItem_serialNumberShort = "GKA00001";
                    tabItem_serialNumberFull = "NSNN2209GKA00001";
                    Helper_ConfigFiles_GenerateFunctionalConfig(1, "GKA00001");

                    // Hide the Zone button on total Demo mode state
                    for (int i = 0; i < 4; i++)
                    {
                        Helper_HideZoneSelector(ActiveRemoteControlType, i);
                    }
                }
                else if (tabItem_index == 8)
                {
                    // The WPBT-EU demo branch, like WPBT, has no selector loop.
                    ActiveRemoteControlType = RemoteControlEnumType.WPBT_EU;
                    tabItem_serialNumberShort = "GMA00001";
                    tabItem_serialNumberFull = "NSNN2209GMA00001";
                    Helper_ConfigFiles_GenerateFunctionalConfig(1, "GMA00001");
                }
                else if (tabItem_index == 9)
                {
                    // WP4M and WP4M-EU use the full-serial prefix NSNN2601, while tabs 0 to 8 use
                    // NSNN2209.
                    ActiveRemoteControlType = RemoteControlEnumType.WP4M;
                    tabItem_serialNumberShort = "HBA00001";
                    tabItem_serialNumberFull = "NSNN2601HBA00001";
                    Helper_ConfigFiles_GenerateFunctionalConfig(1, "HBA00001");

                    // Hide the Zone button on total Demo mode state
                    for (int i = 0; i < 4; i++)
                    {
                        Helper_HideZoneSelector(ActiveRemoteControlType, i);
                    }
                }
                else if (tabItem_index == 10)
                {
                    // WP4M-EU is the last demo mapping. Index 10 is the highest tab index handled
                    // here.
                    ActiveRemoteControlType = RemoteControlEnumType.WP4M_EU;
                    tabItem_serialNumberShort = "HDA00001";
                    tabItem_serialNumberFull = "NSNN2601HDA00001";
                    Helper_ConfigFiles_GenerateFunctionalConfig(1, "HDA00001");

                    // Hide the Zone button on total Demo mode state
                    for (int i = 0; i < 4; i++)
                    {
                        Helper_HideZoneSelector(ActiveRemoteControlType, i);
                    }
                }
            }

            // Common objects
            button_GPO_settings.Visibility = Visibility.Hidden; // Set default to hide and each UI special change. Some UIs will need this to be visible (for example WP10)

            // The GPO button is first set to hidden and only some branches below make it visible.
            // For a WPVOL or WPBT remote it therefore stays hidden without any line in their
            // branches saying so. The chain tests the enum one value at a time, and anything else
            // falls to the reset branch.
            if (ActiveRemoteControlType == RemoteControlEnumType.WP4R)
            {
                // Every configured branch starts by setting the setup wizard to step 1, so
                // switching remote type always restarts the wizard view.
                Handle_setupWizardSteps(1);
                // Each configured branch writes all eleven control grids: it shows the one for its
                // type and hides the other ten. A new grid must be added to every branch and to
                // the reset branch, or it could stay visible under another type.
                grid_control_10Buttons.Visibility = Visibility.Hidden;
                grid_control_4ButtonsWithVol.Visibility = Visibility.Visible;
                grid_control_Bluetooth.Visibility = Visibility.Hidden;
                grid_control_RotaryVol.Visibility = Visibility.Hidden;

                grid_control_4Buttons_WP4S.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4M.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4S_EU.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4M_EU.Visibility = Visibility.Hidden;
                grid_control_4ButtonsWithVol_WP4R_EU.Visibility = Visibility.Hidden;
                grid_control_RotaryVol_WPVOL_EU.Visibility = Visibility.Hidden;
                grid_control_Bluetooth_WPBT_EU.Visibility = Visibility.Hidden;

                // Serial, boot and app versions are read from the repository for this tab's slot,
                // so tab 0 shows slot 0's stored values. In demo mode these are overwritten after
                // the readback further down.
                textBlock_controlX_Serial.Text = RepoHandler_Get.RepoGet_external_remoteX_serial(tabItem_index);
                textBlock_controlX_Boot.Text = RepoHandler_Get.RepoGet_external_remoteX_boot(tabItem_index);
                textBlock_controlX_App.Text = RepoHandler_Get.RepoGet_external_remoteX_app(tabItem_index);
                // The model text and the type label always receive the same string. The EU
                // branches use a hyphenated form such as WP4R-EU, not the enum's underscore.
                textBlock_controlX_Model.Text = "WP4R";
                label_controlX_type.Content = "WP4R";

                // WP4R shows the GPO settings button, overriding the hidden default set before the
                // chain.
                button_GPO_settings.Visibility = Visibility.Visible;
                // The menu items are initialised only after the grid and labels for this type are
                // in place. The WPBT branch is the only configured branch that does not call this.
                InitializeMenuItem();
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WPVOL)
            {
                // The WPVOL branch shows only the rotary-volume grid. It calls InitializeMenuItem
                // but leaves the GPO button hidden.
                Handle_setupWizardSteps(1);
                grid_control_10Buttons.Visibility = Visibility.Hidden;
                grid_control_4ButtonsWithVol.Visibility = Visibility.Hidden;
                grid_control_Bluetooth.Visibility = Visibility.Hidden;
                grid_control_RotaryVol.Visibility = Visibility.Visible;
                grid_control_4Buttons_WP4S.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4M.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4S_EU.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4M_EU.Visibility = Visibility.Hidden;
                grid_control_4ButtonsWithVol_WP4R_EU.Visibility = Visibility.Hidden;
                grid_control_RotaryVol_WPVOL_EU.Visibility = Visibility.Hidden;
                grid_control_Bluetooth_WPBT_EU.Visibility = Visibility.Hidden;

                textBlock_controlX_Serial.Text = RepoHandler_Get.RepoGet_external_remoteX_serial(tabItem_index);
                textBlock_controlX_Boot.Text = RepoHandler_Get.RepoGet_external_remoteX_boot(tabItem_index);
                textBlock_controlX_App.Text = RepoHandler_Get.RepoGet_external_remoteX_app(tabItem_index);
                textBlock_controlX_Model.Text = "WPVOL";
                label_controlX_type.Content = "WPVOL";
                InitializeMenuItem();
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP10)
            {
                // WP10 shows the ten-button grid and, like WP4R, makes the GPO button visible.
                Handle_setupWizardSteps(1);
                grid_control_10Buttons.Visibility = Visibility.Visible;
                grid_control_4ButtonsWithVol.Visibility = Visibility.Hidden;
                grid_control_Bluetooth.Visibility = Visibility.Hidden;
                grid_control_RotaryVol.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4S.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4M.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4S_EU.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4M_EU.Visibility = Visibility.Hidden;
                grid_control_4ButtonsWithVol_WP4R_EU.Visibility = Visibility.Hidden;
                grid_control_RotaryVol_WPVOL_EU.Visibility = Visibility.Hidden;
                grid_control_Bluetooth_WPBT_EU.Visibility = Visibility.Hidden;

                textBlock_controlX_Serial.Text = RepoHandler_Get.RepoGet_external_remoteX_serial(tabItem_index);
                textBlock_controlX_Boot.Text = RepoHandler_Get.RepoGet_external_remoteX_boot(tabItem_index);
                textBlock_controlX_App.Text = RepoHandler_Get.RepoGet_external_remoteX_app(tabItem_index);
                textBlock_controlX_Model.Text = "WP10";
                label_controlX_type.Content = "WP10";

                button_GPO_settings.Visibility = Visibility.Visible;
                InitializeMenuItem();
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WPBT)
            {
                // The WPBT branch shows the Bluetooth grid but never makes the GPO button visible
                // and does not call InitializeMenuItem. Its one extra step is the radio default
                // below.
                Handle_setupWizardSteps(1);
                grid_control_10Buttons.Visibility = Visibility.Hidden;
                grid_control_4ButtonsWithVol.Visibility = Visibility.Hidden;
                grid_control_Bluetooth.Visibility = Visibility.Visible;
                grid_control_RotaryVol.Visibility = Visibility.Hidden;

                grid_control_4Buttons_WP4S.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4M.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4S_EU.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4M_EU.Visibility = Visibility.Hidden;
                grid_control_4ButtonsWithVol_WP4R_EU.Visibility = Visibility.Hidden;
                grid_control_RotaryVol_WPVOL_EU.Visibility = Visibility.Hidden;
                grid_control_Bluetooth_WPBT_EU.Visibility = Visibility.Hidden;

                textBlock_controlX_Serial.Text = RepoHandler_Get.RepoGet_external_remoteX_serial(tabItem_index); ;
                textBlock_controlX_Boot.Text = RepoHandler_Get.RepoGet_external_remoteX_boot(tabItem_index);
                textBlock_controlX_App.Text = RepoHandler_Get.RepoGet_external_remoteX_app(tabItem_index);
                // After the labels are set, the always-forget mode is checked from code as the
                // starting state. Its handler listens on PreviewMouseDown, so this line does not
                // run it.
                textBlock_controlX_Model.Text = "WPBT";
                label_controlX_type.Content = "WPBT";

                // Special for Bluetooth: Add this initial update to done (on WPBT mode)
                radioButton_mode_alwaysforget.IsChecked = true;
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4S)
            {
                // WP4S shows its own four-button grid, which is distinct from the WP4M and EU
                // four-button grids, and makes the GPO button visible.
                Handle_setupWizardSteps(1);
                grid_control_10Buttons.Visibility = Visibility.Hidden;
                grid_control_4ButtonsWithVol.Visibility = Visibility.Hidden;
                grid_control_Bluetooth.Visibility = Visibility.Hidden;
                grid_control_RotaryVol.Visibility = Visibility.Hidden;

                grid_control_4Buttons_WP4S.Visibility = Visibility.Visible;
                grid_control_4Buttons_WP4M.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4S_EU.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4M_EU.Visibility = Visibility.Hidden;
                grid_control_4ButtonsWithVol_WP4R_EU.Visibility = Visibility.Hidden;
                grid_control_RotaryVol_WPVOL_EU.Visibility = Visibility.Hidden;
                grid_control_Bluetooth_WPBT_EU.Visibility = Visibility.Hidden;

                textBlock_controlX_Serial.Text = RepoHandler_Get.RepoGet_external_remoteX_serial(tabItem_index);
                textBlock_controlX_Boot.Text = RepoHandler_Get.RepoGet_external_remoteX_boot(tabItem_index);
                textBlock_controlX_App.Text = RepoHandler_Get.RepoGet_external_remoteX_app(tabItem_index);
                textBlock_controlX_Model.Text = "WP4S";
                label_controlX_type.Content = "WP4S";

                button_GPO_settings.Visibility = Visibility.Visible;
                InitializeMenuItem();
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4M)
            {
                // WP4M uses a separate four-button grid from WP4S, although both have four inputs.
                Handle_setupWizardSteps(1);
                grid_control_10Buttons.Visibility = Visibility.Hidden;
                grid_control_4ButtonsWithVol.Visibility = Visibility.Hidden;
                grid_control_Bluetooth.Visibility = Visibility.Hidden;
                grid_control_RotaryVol.Visibility = Visibility.Hidden;

                grid_control_4Buttons_WP4S.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4M.Visibility = Visibility.Visible;
                grid_control_4Buttons_WP4S_EU.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4M_EU.Visibility = Visibility.Hidden;
                grid_control_4ButtonsWithVol_WP4R_EU.Visibility = Visibility.Hidden;
                grid_control_RotaryVol_WPVOL_EU.Visibility = Visibility.Hidden;
                grid_control_Bluetooth_WPBT_EU.Visibility = Visibility.Hidden;

                textBlock_controlX_Serial.Text = RepoHandler_Get.RepoGet_external_remoteX_serial(tabItem_index);
                textBlock_controlX_Boot.Text = RepoHandler_Get.RepoGet_external_remoteX_boot(tabItem_index);
                textBlock_controlX_App.Text = RepoHandler_Get.RepoGet_external_remoteX_app(tabItem_index);
                textBlock_controlX_Model.Text = "WP4M";
                label_controlX_type.Content = "WP4M";

                button_GPO_settings.Visibility = Visibility.Visible;
                InitializeMenuItem();
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4S_EU)
            {
                // WP4S-EU shows its own EU four-button grid and makes the GPO button visible.
                Handle_setupWizardSteps(1);
                grid_control_10Buttons.Visibility = Visibility.Hidden;
                grid_control_4ButtonsWithVol.Visibility = Visibility.Hidden;
                grid_control_Bluetooth.Visibility = Visibility.Hidden;
                grid_control_RotaryVol.Visibility = Visibility.Hidden;

                grid_control_4Buttons_WP4S.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4M.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4S_EU.Visibility = Visibility.Visible;
                grid_control_4Buttons_WP4M_EU.Visibility = Visibility.Hidden;
                grid_control_4ButtonsWithVol_WP4R_EU.Visibility = Visibility.Hidden;
                grid_control_RotaryVol_WPVOL_EU.Visibility = Visibility.Hidden;
                grid_control_Bluetooth_WPBT_EU.Visibility = Visibility.Hidden;

                textBlock_controlX_Serial.Text = RepoHandler_Get.RepoGet_external_remoteX_serial(tabItem_index);
                textBlock_controlX_Boot.Text = RepoHandler_Get.RepoGet_external_remoteX_boot(tabItem_index);
                textBlock_controlX_App.Text = RepoHandler_Get.RepoGet_external_remoteX_app(tabItem_index);
                // The hyphenated display name WP4S-EU is what the user sees. The enum value itself
                // is WP4S_EU.
                textBlock_controlX_Model.Text = "WP4S-EU";
                label_controlX_type.Content = "WP4S-EU";

                button_GPO_settings.Visibility = Visibility.Visible;
                InitializeMenuItem();
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4M_EU)
            {
                // WP4M-EU shows its own EU four-button grid and makes the GPO button visible.
                Handle_setupWizardSteps(1);
                grid_control_10Buttons.Visibility = Visibility.Hidden;
                grid_control_4ButtonsWithVol.Visibility = Visibility.Hidden;
                grid_control_Bluetooth.Visibility = Visibility.Hidden;
                grid_control_RotaryVol.Visibility = Visibility.Hidden;

                grid_control_4Buttons_WP4S.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4M.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4S_EU.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4M_EU.Visibility = Visibility.Visible;
                grid_control_4ButtonsWithVol_WP4R_EU.Visibility = Visibility.Hidden;
                grid_control_RotaryVol_WPVOL_EU.Visibility = Visibility.Hidden;
                grid_control_Bluetooth_WPBT_EU.Visibility = Visibility.Hidden;

                textBlock_controlX_Serial.Text = RepoHandler_Get.RepoGet_external_remoteX_serial(tabItem_index);
                textBlock_controlX_Boot.Text = RepoHandler_Get.RepoGet_external_remoteX_boot(tabItem_index);
                textBlock_controlX_App.Text = RepoHandler_Get.RepoGet_external_remoteX_app(tabItem_index);
                textBlock_controlX_Model.Text = "WP4M-EU";
                label_controlX_type.Content = "WP4M-EU";

                button_GPO_settings.Visibility = Visibility.Visible;
                InitializeMenuItem();
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WP4R_EU)
            {
                // In this branch the grid lines come in a different order from the others, but the
                // result is the same: only the WP4R-EU grid is visible.
                Handle_setupWizardSteps(1);
                grid_control_10Buttons.Visibility = Visibility.Hidden;
                grid_control_4ButtonsWithVol.Visibility = Visibility.Hidden;
                grid_control_Bluetooth.Visibility = Visibility.Hidden;
                grid_control_RotaryVol.Visibility = Visibility.Hidden;

                grid_control_4Buttons_WP4S.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4M.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4S_EU.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4M_EU.Visibility = Visibility.Hidden;
                grid_control_RotaryVol_WPVOL_EU.Visibility = Visibility.Hidden;
                grid_control_4ButtonsWithVol_WP4R_EU.Visibility = Visibility.Visible;
                grid_control_Bluetooth_WPBT_EU.Visibility = Visibility.Hidden;

                textBlock_controlX_Serial.Text = RepoHandler_Get.RepoGet_external_remoteX_serial(tabItem_index); ;
                textBlock_controlX_Boot.Text = RepoHandler_Get.RepoGet_external_remoteX_boot(tabItem_index);
                textBlock_controlX_App.Text = RepoHandler_Get.RepoGet_external_remoteX_app(tabItem_index);
                textBlock_controlX_Model.Text = "WP4R-EU";
                label_controlX_type.Content = "WP4R-EU";

                button_GPO_settings.Visibility = Visibility.Visible;
                InitializeMenuItem();
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WPVOL_EU)
            {
                // WPVOL-EU makes the GPO button visible, unlike the non-EU WPVOL branch.
                Handle_setupWizardSteps(1);
                grid_control_10Buttons.Visibility = Visibility.Hidden;
                grid_control_4ButtonsWithVol.Visibility = Visibility.Hidden;
                grid_control_Bluetooth.Visibility = Visibility.Hidden;
                grid_control_RotaryVol.Visibility = Visibility.Hidden;

                grid_control_4Buttons_WP4S.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4M.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4S_EU.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4M_EU.Visibility = Visibility.Hidden;
                grid_control_4ButtonsWithVol_WP4R_EU.Visibility = Visibility.Hidden;
                grid_control_RotaryVol_WPVOL_EU.Visibility = Visibility.Visible;
                grid_control_Bluetooth_WPBT_EU.Visibility = Visibility.Hidden;

                textBlock_controlX_Serial.Text = RepoHandler_Get.RepoGet_external_remoteX_serial(tabItem_index); ;
                textBlock_controlX_Boot.Text = RepoHandler_Get.RepoGet_external_remoteX_boot(tabItem_index);
                textBlock_controlX_App.Text = RepoHandler_Get.RepoGet_external_remoteX_app(tabItem_index);
                textBlock_controlX_Model.Text = "WPVOL-EU";
                label_controlX_type.Content = "WPVOL-EU";

                button_GPO_settings.Visibility = Visibility.Visible;
                InitializeMenuItem();
            }
            else if (ActiveRemoteControlType == RemoteControlEnumType.WPBT_EU)
            {
                // WPBT-EU shows the GPO button and calls InitializeMenuItem. The non-EU WPBT
                // branch does neither.
                Handle_setupWizardSteps(1);
                grid_control_10Buttons.Visibility = Visibility.Hidden;
                grid_control_4ButtonsWithVol.Visibility = Visibility.Hidden;
                grid_control_Bluetooth.Visibility = Visibility.Hidden;
                grid_control_RotaryVol.Visibility = Visibility.Hidden;

                grid_control_4Buttons_WP4S.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4M.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4S_EU.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4M_EU.Visibility = Visibility.Hidden;
                grid_control_4ButtonsWithVol_WP4R_EU.Visibility = Visibility.Hidden;
                grid_control_RotaryVol_WPVOL_EU.Visibility = Visibility.Hidden;
                grid_control_Bluetooth_WPBT_EU.Visibility = Visibility.Visible;

                textBlock_controlX_Serial.Text = RepoHandler_Get.RepoGet_external_remoteX_serial(tabItem_index); ;
                textBlock_controlX_Boot.Text = RepoHandler_Get.RepoGet_external_remoteX_boot(tabItem_index);
                textBlock_controlX_App.Text = RepoHandler_Get.RepoGet_external_remoteX_app(tabItem_index);
                textBlock_controlX_Model.Text = "WPBT-EU";
                label_controlX_type.Content = "WPBT-EU";

                button_GPO_settings.Visibility = Visibility.Visible;
                InitializeMenuItem();
            }
            else
            {
                // This branch runs for any type the chain does not list: all eleven grids and the
                // GPO button are hidden.
                grid_control_10Buttons.Visibility = Visibility.Hidden;
                grid_control_4ButtonsWithVol.Visibility = Visibility.Hidden;
                grid_control_Bluetooth.Visibility = Visibility.Hidden;
                grid_control_RotaryVol.Visibility = Visibility.Hidden;
                button_GPO_settings.Visibility = Visibility.Hidden;

                grid_control_4Buttons_WP4S.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4M.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4S_EU.Visibility = Visibility.Hidden;
                grid_control_4Buttons_WP4M_EU.Visibility = Visibility.Hidden;
                grid_control_4ButtonsWithVol_WP4R_EU.Visibility = Visibility.Hidden;
                grid_control_RotaryVol_WPVOL_EU.Visibility = Visibility.Hidden;
                grid_control_Bluetooth_WPBT_EU.Visibility = Visibility.Hidden;

                // The model text and type label are emptied. Serial, boot and app are not touched
                // in this branch.
                textBlock_controlX_Model.Text = "";
                // The notice numbers the wall panel from 1: tabItem_index 0 shows "Wall Panel 1"
                // and index 10 shows "Wall Panel 11". The reset helper then runs after the UI has
                // been blanked.
                label_controlX_type.Content = "";

                // Add a label saying no device configured
                label_nodeviceNotice.Content = "No device configured yet for Wall Panel " + (tabItem_index + 1).ToString();

                // Reset function
                Helper_ResetTabItemToNone();
            }

            // The device name is read from the repository for every outcome, including the
            // unconfigured one, and the name button is redrawn from it right after.
            textbox_controlX_device_name.Text = RepoHandler_Get.RepoGet_external_remoteX_name(tabItem_index);
            // The redraw comes after the text is set so the button reflects the name just loaded.
            // It is repeated after the demo overrides below.
            RedrawButton_device_name();

            // Readback runs after the grid for the active type is visible and while the input
            // handlers are still detached, so the values it writes do not reach them.
            Helper_ReadbackRemotesConfigAndUpdateUI();

            // Override the text label after readback
            if (((MainWindow)System.Windows.Application.Current.MainWindow).OfflineModeFlag)
            {
                // These overrides come after the readback on purpose: whatever the readback wrote
                // to the name, serial, model, boot and app fields is replaced with fixed demo text
                // for tabs 0 to 10.
                if (tabItem_index == 0)
                {
                    ((MainWindow)Application.Current.MainWindow).remotesSubWindow.UpdateTabName(0, "WP4R Demo");
                    // Each demo branch renames its tab in the remotes sub-window using the same
                    // index, then sets the name box to the same string, for example "WP10 Demo"
                    // for index 1.
                    textbox_controlX_device_name.Text = "WP4R Demo";
                    textBlock_controlX_Serial.Text = "NSNN2209FPA00001";
                    textBlock_controlX_Model.Text = "WP4R";
                    // Every demo tab shows "Unused" for boot and "1.0.0" for app, whatever the
                    // repository or the readback supplied.
                    textBlock_controlX_Boot.Text = "Unused";
                    textBlock_controlX_App.Text = "1.0.0";
                }
                else if (tabItem_index == 1)
                {
                    ((MainWindow)Application.Current.MainWindow).remotesSubWindow.UpdateTabName(1, "WP10 Demo");
                    textbox_controlX_device_name.Text = "WP10 Demo";
                    textBlock_controlX_Serial.Text = "NSNN2209FNA00001";
                    textBlock_controlX_Model.Text = "WP10";
                    textBlock_controlX_Boot.Text = "Unused";
                    textBlock_controlX_App.Text = "1.0.0";
                }
                else if (tabItem_index == 2)
                {
                    ((MainWindow)Application.Current.MainWindow).remotesSubWindow.UpdateTabName(2, "WPVOL Demo");
                    textbox_controlX_device_name.Text = "WPVOL Demo";
                    textBlock_controlX_Serial.Text = "NSNN2209FQA00001";
                    textBlock_controlX_Model.Text = "WPVOL";
                    textBlock_controlX_Boot.Text = "Unused";
                    textBlock_controlX_App.Text = "1.0.0";
                }
                else if (tabItem_index == 3)
                {
                    ((MainWindow)Application.Current.MainWindow).remotesSubWindow.UpdateTabName(3, "WPBT Demo");
                    textbox_controlX_device_name.Text = "WPBT Demo";
                    textBlock_controlX_Serial.Text = "NSNN2209FRA00001";
                    textBlock_controlX_Model.Text = "WPBT";
                    textBlock_controlX_Boot.Text = "Unused";
                    textBlock_controlX_App.Text = "1.0.0";
                }
                else if (tabItem_index == 4)
                {
                    ((MainWindow)Application.Current.MainWindow).remotesSubWindow.UpdateTabName(4, "WP4S Demo");
                    textbox_controlX_device_name.Text = "WP4S Demo";
                    textBlock_controlX_Serial.Text = "NSNN2209GTA00001";
                    textBlock_controlX_Model.Text = "WP4S";
                    textBlock_controlX_Boot.Text = "Unused";
                    textBlock_controlX_App.Text = "1.0.0";
                }
                else if (tabItem_index == 5)
                {
                    ((MainWindow)Application.Current.MainWindow).remotesSubWindow.UpdateTabName(5, "WP4S-EU Demo");
                    textbox_controlX_device_name.Text = "WP4S-EU Demo";
                    textBlock_controlX_Serial.Text = "NSNN2209GSA00001";
                    textBlock_controlX_Model.Text = "WP4S-EU";
                    textBlock_controlX_Boot.Text = "Unused";
                    textBlock_controlX_App.Text = "1.0.0";
                }
                else if (tabItem_index == 6)
                {
                    ((MainWindow)Application.Current.MainWindow).remotesSubWindow.UpdateTabName(6, "WP4R-EU Demo");
                    textbox_controlX_device_name.Text = "WP4R-EU Demo";
                    textBlock_controlX_Serial.Text = "NSNN2209GHA00001";
                    textBlock_controlX_Model.Text = "WP4R-EU";
                    textBlock_controlX_Boot.Text = "Unused";
                    textBlock_controlX_App.Text = "1.0.0";
                }
                else if (tabItem_index == 7)
                {
                    ((MainWindow)Application.Current.MainWindow).remotesSubWindow.UpdateTabName(7, "WPVOL-EU Demo");
                    textbox_controlX_device_name.Text = "WPVOL-EU Demo";
                    textBlock_controlX_Serial.Text = "NSNN2209GKA00001";
                    textBlock_controlX_Model.Text = "WPVOL-EU";
                    textBlock_controlX_Boot.Text = "Unused";
                    textBlock_controlX_App.Text = "1.0.0";
                }
                else if (tabItem_index == 8)
                {
                    ((MainWindow)Application.Current.MainWindow).remotesSubWindow.UpdateTabName(8, "WPBT-EU Demo");
                    textbox_controlX_device_name.Text = "WPBT-EU Demo";
                    textBlock_controlX_Serial.Text = "NSNN2209GMA00001";
                    textBlock_controlX_Model.Text = "WPBT-EU";
                    textBlock_controlX_Boot.Text = "Unused";
                    textBlock_controlX_App.Text = "1.0.0";
                }
                else if (tabItem_index == 9)
                {
                    ((MainWindow)Application.Current.MainWindow).remotesSubWindow.UpdateTabName(9, "WP4M Demo");
                    textbox_controlX_device_name.Text = "WP4M Demo";
                    textBlock_controlX_Serial.Text = "NSNN2601HBA00001";
                    textBlock_controlX_Model.Text = "WP4M";
                    textBlock_controlX_Boot.Text = "Unused";
                    textBlock_controlX_App.Text = "1.0.0";
                }
                else if (tabItem_index == 10)
                {
                    ((MainWindow)Application.Current.MainWindow).remotesSubWindow.UpdateTabName(10, "WP4M-EU Demo");
                    textbox_controlX_device_name.Text = "WP4M-EU Demo";
                    textBlock_controlX_Serial.Text = "NSNN2609HDA00001";
                    textBlock_controlX_Model.Text = "WP4M-EU";
                    textBlock_controlX_Boot.Text = "Unused";
                    textBlock_controlX_App.Text = "1.0.0";
                }

                // The name button is redrawn a second time, because the demo branch has just
                // replaced the name text that the first redraw used.
                RedrawButton_device_name();
            }

            // Reattach the event handler callback
            button_controlX_device_name.PreviewMouseDown += Button_controlX_device_name_Clicked;
            // Reattachment starts here, after every programmatic value in the method has been
            // written. From this point user input reaches the handlers again.
            button_controlX_discover.Click += Button_controlX_discover_Clicked;
            button_controlX_disconnect.Click += Button_controlX_disconnect_Clicked;
            button_controlX_new_device.Click += Button_controlX_new_device_Clicked;
            button_GPO_settings.Click += Button_GPO_settings_Clicked;

            // The five WP4R inputs get their shared handler back, matching the five removals near
            // the top.
            textBox_remote_4ButtonsWithVol_button1.PreviewMouseDown += textBox_remote_4ButtonsWithVol_buttonX_WP4R_Clicked;
            textBox_remote_4ButtonsWithVol_button2.PreviewMouseDown += textBox_remote_4ButtonsWithVol_buttonX_WP4R_Clicked;
            textBox_remote_4ButtonsWithVol_button3.PreviewMouseDown += textBox_remote_4ButtonsWithVol_buttonX_WP4R_Clicked;
            textBox_remote_4ButtonsWithVol_button4.PreviewMouseDown += textBox_remote_4ButtonsWithVol_buttonX_WP4R_Clicked;
            textBox_remote_4ButtonsWithVol_rotary.PreviewMouseDown += textBox_remote_4ButtonsWithVol_buttonX_WP4R_Clicked;
            textBox_remote_VolRotary_rotary.PreviewMouseDown += textBox_remote_VolRotary_buttonX_WPVOL_Clicked;

            // All ten WP10 boxes are subscribed again. The count must match the ten removals at
            // the top so that each box ends with exactly one handler.
            textBox_remote_10Buttons_button1.PreviewMouseDown += textBox_remote_10Buttons_buttonX_Clicked;
            textBox_remote_10Buttons_button2.PreviewMouseDown += textBox_remote_10Buttons_buttonX_Clicked;
            textBox_remote_10Buttons_button3.PreviewMouseDown += textBox_remote_10Buttons_buttonX_Clicked;
            textBox_remote_10Buttons_button4.PreviewMouseDown += textBox_remote_10Buttons_buttonX_Clicked;
            textBox_remote_10Buttons_button5.PreviewMouseDown += textBox_remote_10Buttons_buttonX_Clicked;
            textBox_remote_10Buttons_button6.PreviewMouseDown += textBox_remote_10Buttons_buttonX_Clicked;
            textBox_remote_10Buttons_button7.PreviewMouseDown += textBox_remote_10Buttons_buttonX_Clicked;
            textBox_remote_10Buttons_button8.PreviewMouseDown += textBox_remote_10Buttons_buttonX_Clicked;
            textBox_remote_10Buttons_button9.PreviewMouseDown += textBox_remote_10Buttons_buttonX_Clicked;
            textBox_remote_10Buttons_button10.PreviewMouseDown += textBox_remote_10Buttons_buttonX_Clicked;

            // Custom Bluetooth mode
            radioButton_mode_alwaysforget.PreviewMouseDown += RadioButton_connectionMode_Checked;
            // The radio pair is rewired on PreviewMouseDown, the same event it was detached from.
            radioButton_mode_rememberdevices.PreviewMouseDown += RadioButton_connectionMode_Checked;

            // Identify is reattached here among the Bluetooth lines, not with the buttons where it
            // was removed. Only the pairing of each -= with a += matters, not the order.
            toggle_identify.Checked += Toggle_identify_Clicked;
            toggle_identify.Unchecked += Toggle_identify_Clicked;

            // WPBT mode
            textbox_bluetoothName.TextChanged += TextBox_bluetoothName_TextChanged;
            // The name and PIN boxes listen again only after any text the refresh set, so that
            // text raised no handler call.
            textbox_bluetoothPIN.TextChanged += TextBox_bluetoothPIN_ValueChanged;

            // Both halves of the require-PIN toggle are restored, so a change in either direction
            // runs the handler.
            toggle_requirePIN.Checked += HorizontalToggleSwitch_requirePIN_Clicked;
            toggle_requirePIN.Unchecked += HorizontalToggleSwitch_requirePIN_Clicked;

            toggle_pairingMode.Checked += HorizontalToggleSwitch_pairingMode_Clicked;
            toggle_pairingMode.Unchecked += HorizontalToggleSwitch_pairingMode_Clicked;

            // The timeout and phone-calling subscriptions close the non-EU Bluetooth group,
            // mirroring the removals.
            UpDown_TimeoutPeriod.ValueChanged += UpDown_timeoutPeriod_ValueChanged;
            toggle_supportPhoneCalling.Checked += HorizontalToggleSwitch_phoneCalling_Clicked;
            toggle_supportPhoneCalling.Unchecked += HorizontalToggleSwitch_phoneCalling_Clicked;


            // EU
            // Buttons for WP4R-EU
            textBox_remote_4ButtonsWithVol_button1_WP4R_EU.PreviewMouseDown += textBox_remote_4ButtonsWithVol_buttonX_WP4R_EU_Clicked;
            // The WP4R-EU group and the WPVOL-EU rotary get their handlers back.
            textBox_remote_4ButtonsWithVol_button2_WP4R_EU.PreviewMouseDown += textBox_remote_4ButtonsWithVol_buttonX_WP4R_EU_Clicked;
            textBox_remote_4ButtonsWithVol_button3_WP4R_EU.PreviewMouseDown += textBox_remote_4ButtonsWithVol_buttonX_WP4R_EU_Clicked;
            textBox_remote_4ButtonsWithVol_button4_WP4R_EU.PreviewMouseDown += textBox_remote_4ButtonsWithVol_buttonX_WP4R_EU_Clicked;
            textBox_remote_4ButtonsWithVol_rotary_WP4R_EU.PreviewMouseDown += textBox_remote_4ButtonsWithVol_buttonX_WP4R_EU_Clicked;
            textBox_remote_VolRotary_rotary_WPVOL_EU.PreviewMouseDown += textBox_remote_VolRotary_buttonX_WPVOL_EU_Clicked;

            // Buttons for WP4S-EU
            textBox_remote_4Buttons_button1_WP4S_EU.PreviewMouseDown += textBox_remote_4Buttons_buttonX_WP4S_EU_Clicked;
            // WP4S-EU buttons are restored.
            textBox_remote_4Buttons_button2_WP4S_EU.PreviewMouseDown += textBox_remote_4Buttons_buttonX_WP4S_EU_Clicked;
            textBox_remote_4Buttons_button3_WP4S_EU.PreviewMouseDown += textBox_remote_4Buttons_buttonX_WP4S_EU_Clicked;
            textBox_remote_4Buttons_button4_WP4S_EU.PreviewMouseDown += textBox_remote_4Buttons_buttonX_WP4S_EU_Clicked;

            // Buttons for WP4S
            textBox_remote_4Buttons_button1_WP4S.PreviewMouseDown += textBox_remote_4Buttons_buttonX_WP4S_Clicked;
            // WP4S buttons are restored.
            textBox_remote_4Buttons_button2_WP4S.PreviewMouseDown += textBox_remote_4Buttons_buttonX_WP4S_Clicked;
            textBox_remote_4Buttons_button3_WP4S.PreviewMouseDown += textBox_remote_4Buttons_buttonX_WP4S_Clicked;
            textBox_remote_4Buttons_button4_WP4S.PreviewMouseDown += textBox_remote_4Buttons_buttonX_WP4S_Clicked;

            // Buttons for WP4M-EU
            textBox_remote_4Buttons_button1_WP4M_EU.PreviewMouseDown += textBox_remote_4Buttons_buttonX_WP4M_EU_Clicked;
            // WP4M-EU buttons are restored.
            textBox_remote_4Buttons_button2_WP4M_EU.PreviewMouseDown += textBox_remote_4Buttons_buttonX_WP4M_EU_Clicked;
            textBox_remote_4Buttons_button3_WP4M_EU.PreviewMouseDown += textBox_remote_4Buttons_buttonX_WP4M_EU_Clicked;
            textBox_remote_4Buttons_button4_WP4M_EU.PreviewMouseDown += textBox_remote_4Buttons_buttonX_WP4M_EU_Clicked;

            // Buttons for WP4M
            textBox_remote_4Buttons_button1_WP4M.PreviewMouseDown += textBox_remote_4Buttons_buttonX_WP4M_Clicked;
            // WP4M buttons are restored, completing the four-button groups.
            textBox_remote_4Buttons_button2_WP4M.PreviewMouseDown += textBox_remote_4Buttons_buttonX_WP4M_Clicked;
            textBox_remote_4Buttons_button3_WP4M.PreviewMouseDown += textBox_remote_4Buttons_buttonX_WP4M_Clicked;
            textBox_remote_4Buttons_button4_WP4M.PreviewMouseDown += textBox_remote_4Buttons_buttonX_WP4M_Clicked;


            // Custom Bluetooth mode
            radioButton_mode_alwaysforget_WPBT_EU.PreviewMouseDown += RadioButton_connectionMode_WPBT_EU_Checked;
            // The EU radio pair is rewired on PreviewMouseDown, as its non-EU pair is.
            radioButton_mode_rememberdevices_WPBT_EU.PreviewMouseDown += RadioButton_connectionMode_WPBT_EU_Checked;

            // WPBT mode
            textbox_bluetoothName_WPBT_EU.TextChanged += TextBox_bluetoothName_WPBT_EU_TextChanged;
            // The EU Bluetooth settings are reattached in the same order as they were detached.
            textbox_bluetoothPIN_WPBT_EU.TextChanged += TextBox_bluetoothPIN_WPBT_EU_ValueChanged;
            toggle_requirePIN_WPBT_EU.Checked += HorizontalToggleSwitch_requirePIN_WPBT_EU_Clicked;
            toggle_requirePIN_WPBT_EU.Unchecked += HorizontalToggleSwitch_requirePIN_WPBT_EU_Clicked;
            toggle_pairingMode_WPBT_EU.Checked += HorizontalToggleSwitch_pairingMode_WPBT_EU_Clicked;
            toggle_pairingMode_WPBT_EU.Unchecked += HorizontalToggleSwitch_pairingMode_WPBT_EU_Clicked;
            UpDown_TimeoutPeriod_WPBT_EU.ValueChanged += UpDown_timeoutPeriod_WPBT_EU_ValueChanged;
            toggle_supportPhoneCalling_WPBT_EU.Checked += HorizontalToggleSwitch_phoneCalling_WPBT_EU_Clicked;
            toggle_supportPhoneCalling_WPBT_EU.Unchecked += HorizontalToggleSwitch_phoneCalling_WPBT_EU_Clicked;

            // The zone-selector subscriptions come back last among the handlers, pairing with
            // Helper_RemoveCallbackHandlerZoneSelectors near the top.
            Helper_AddCallbackHandlerZoneSelectors();
            // The pair-time label is updated as the final step, after all other fields and
            // handlers are in place.
            Helper_UpdatePairTimeLabel();
        }
        #endregion
    }
}
