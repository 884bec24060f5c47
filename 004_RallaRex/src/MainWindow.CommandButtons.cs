/*
 * Runs the main window's toolbar and command buttons: resizing and centring the window, switching
 * to the connection screen, saving and loading configurations, and opening each settings
 * sub-window. Most handlers follow one pattern. When online (OfflineModeFlag false), they refresh
 * the relevant repository from the device and stop with an error message if that read fails. They
 * then open the sub-window stored in a MainWindow field, or bring it forward if it is still
 * loaded. The priority, master-override and date-time handlers also keep a local roaming copy of a
 * device file, deleting it and downloading it again before the window opens. Shared state includes
 * OfflineModeFlag, LastOperationError and the sub-window fields, which are reused across clicks.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows.Interop;
using System.Windows.Media;
using System.Diagnostics;
using System.Timers;

///
/// INCLUDES
///
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using Newtonsoft.Json;
using OxyPlot;
using OxyPlot.Series;
using OxyPlot.Axes;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using RallaRex.Helpers;
using RallaRex.Repository;
using System.Security.Policy;

namespace RallaRex
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Sizes the window to a fixed 1024 by 832 layout, shrunk to fit the working area of the
        /// monitor that currently holds the window, keeping that ratio. It then centres the window
        /// in that working area, with the working area converted from device pixels to WPF units.
        /// </summary>
        private void Button_Restore_Click(object sender, RoutedEventArgs e)
        {
            //----------------------------------------------
            // Get scaled dimensions of the current monitor
            //
            var allScreens = System.Windows.Forms.Screen.AllScreens;

            // Screen.FromHandle needs a Win32 window handle, so the WPF window is wrapped to get
            // one; the screen found is the one containing most of this window, not the primary
            // screen.
            WindowInteropHelper helper = new WindowInteropHelper(Window.GetWindow(this));

            System.Windows.Forms.Screen screen = System.Windows.Forms.Screen.FromHandle(helper.Handle);

            //---------------------------------------------------------------
            // System application get current monitors compensated dimensions
            //
            var source = PresentationSource.FromVisual(Application.Current.MainWindow);

            // M11 of TransformFromDevice turns device pixels into device-independent units. At
            // 150% scaling it is about 0.667; at 100% it is 1. Falls back to 1 when the main
            // window has no presentation source yet.
            double dpiWidthFactor = source !=null && source.CompositionTarget != null ? (source.CompositionTarget.TransformFromDevice.M11) : 1 ;

            // The horizontal factor is applied to both axes. Example at 150% scaling on a 1920 by
            // 1040 pixel working area: width = floor(1920 × 0.667) = 1280 and height = floor(1040
            // × 0.667) = 693.
            int width = (int)Math.Floor(screen.WorkingArea.Width * dpiWidthFactor);
            int height = (int)Math.Floor(screen.WorkingArea.Height * dpiWidthFactor);
            // These log lines print raw device-pixel sizes, not the scaled width and height used
            // below.
            Console.WriteLine("Current monitor is " + screen.DeviceName);
            Console.WriteLine("Current monitor width = " + screen.WorkingArea.Width.ToString());
            Console.WriteLine("Current monitor height = " + screen.WorkingArea.Height.ToString());

            //----------------------------------------------
            // Set dimensions of application as appropriate
            //
            if (width < 1024)
            {
                // Width-limited case: the height is derived from the width alone with integer
                // arithmetic, so the result is truncated. Example: width 900 gives Height = 900 ×
                // 832 / 1024 = 748800 / 1024 = 731.
                this.Width = width;
                this.Height = width * 832 / 1024;
            }
            else if (height < 832)
            {
                // Height-limited case, reached only when width is at least 1024. Example from
                // above: height 693 gives Width = 693 × 1024 / 832 = 852 (integer division), with
                // Height 693.
                this.Width = height * 1024 / 832;
                this.Height = height;
            }
            else
            {
                // The screen is large enough in both directions, so the window takes the full 1024
                // by 832 size.
                this.Width = 1024;
                this.Height = 832;
            }

            //----------------------------------------
            // Set position to centre of screen
            //
            Left = (width - this.Width) / 2 + screen.WorkingArea.Left * dpiWidthFactor;
            // The working area's Top is scaled by the same factor, so the centring offset and the
            // screen origin are in the same units. Example: (693 − 693) / 2 = 0, so the window
            // sits at the top of the working area; Left is (1280 − 852) / 2 = 214 plus the scaled
            // left edge.
            Top = (height - this.Height) / 2 + screen.WorkingArea.Top * dpiWidthFactor;
        }



        /// <summary>
        /// Switches from the main window to the connection window. If the user is offline, it first
        /// offers to save the offline configuration, because connecting replaces it.
        /// </summary>
        public void Button_Connect_Click(object sender, RoutedEventArgs e)
        {

            if (OfflineModeFlag == true)
            {
                // A Yes answer raises the save button's Click event, so the same save dialog and
                // save path used by the toolbar button run here. They finish before any sub-window
                // is closed.
                if (MainWindowHelper.Helper_Popup_ShowPromptMessage("Your current offline configuration will be\noverwritten when connecting to a unit.\nSaved configurations can be loaded when Online.\n\nDo you want to save your current offline configuration?", "Warning", PromptPopupWindowButtonEnum.YesNo) == true)
                {
                    button_SaveConfig.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
                }
            }

            // Open sub-functions are closed and the volume save synchroniser is reset before the
            // main window hides, so no sub-window is left editing data that the connection will
            // replace.
            MainWindow_CloseSubFunctions();

            // Must reset Volume save synchronisation whenever user connects OR goes offline
            Helper_VolumeSaveSynchroniser_Reset();

            // The flag is set to offline here; the main window is hidden and stays hidden until
            // the connection window is done with it.
            OfflineModeFlag = true;

            Application.Current.MainWindow.Hide();

            // A closed window cannot be shown again in WPF, so a new ConnectionWindow is created
            // when the old one is null or has been unloaded.
            if (ConnectionSubWindow == null || ConnectionSubWindow.IsLoaded == false)
            {
                ConnectionSubWindow = new ConnectionWindow();
                ConnectionSubWindow.Owner = Application.Current.MainWindow;
                ConnectionSubWindow.ShowInTaskbar = true;
            }

            // Both port lists are filled again on every click, even when the window is reused, so
            // newly attached serial ports and newly discovered network units appear.
            ConnectionSubWindow.ConnectionWindow_Populate_comboBox_comport();
            ConnectionSubWindow.ConnectionWindow_Populate_comboBox_networkDiscovery();
            ConnectionSubWindow.Show();
            ConnectionSubWindow.Activate();
        }

        private void Button_Manual_Click(object sender, RoutedEventArgs e)
        {
            // UseShellExecute = true makes the operating system open the address in the default
            // handler. Without it, Process.Start would try to run the string as an executable.
            Process.Start(new ProcessStartInfo("https://docs.gardatra.example/website/Zoning/ZONEMIX-Manual.pdf") { UseShellExecute = true });

        }

        private void Button_Website_Click(object sender, RoutedEventArgs e)
        {
            Process.Start(new ProcessStartInfo("https://www.gardatra.example/collections/zonemix-system") { UseShellExecute = true });
        }

        /// <summary>
        /// Opens the About window, or focuses the existing one. UpdateFormValues runs only when the
        /// window is created, so an already-open window keeps the values it was created with.
        /// </summary>
        public void Button_About_Click(object sender, RoutedEventArgs e)
        {
            if (AboutSubWindow == null || AboutSubWindow.IsLoaded == false)
            {
                AboutSubWindow = new AboutWindow();
                AboutSubWindow.ShowInTaskbar = true;
                AboutSubWindow.Owner = Application.Current.MainWindow;
                AboutSubWindow.UpdateFormValues();
                AboutSubWindow.Show();
            }
            else
            {
                AboutSubWindow.Activate();
            }
        }

        /// <summary>
        /// Same reuse pattern as About, but no form values are loaded before showing.
        /// </summary>
        private void Button_Developer_Click(object sender, RoutedEventArgs e)
        {
            if (DeveloperSubWindow == null || DeveloperSubWindow.IsLoaded == false)
            {
                DeveloperSubWindow = new DeveloperWindow();
                DeveloperSubWindow.ShowInTaskbar = true;
                DeveloperSubWindow.Owner = Application.Current.MainWindow;
                DeveloperSubWindow.Show();
            }
            else
            {
                DeveloperSubWindow.Activate();
            }
        }

        /// <summary>
        /// Sets the stored local flag that asks for a firmware update prompt, then runs the version
        /// check with that flag already set. The order matters because the check reads local
        /// configuration.
        /// </summary>
        private void Button_FirmwareUpdate_Click(object sender, RoutedEventArgs e)
        {
            Helper_LocalConfigurationHandler.Set_FlagPromptZonemixFirmwareUpdate(true);
            Helper_VersionHandler.VersionController_PerformVersionCheckAndAction(false);
            return;
         }

        /// <summary>
        /// Closes all other sub-windows except the connection window before asking for a file name,
        /// then writes the configuration archive only if the user confirms the dialog.
        /// </summary>
        private void Button_SaveConfig_Click(object sender, RoutedEventArgs e)
        {
            Helper_CloseAllWindowsExceptMainWindowAndConnectionWindow();

            Microsoft.Win32.SaveFileDialog SaveConfigFileDialog = new Microsoft.Win32.SaveFileDialog();
            SaveConfigFileDialog.Title = "Save configuration file";
            SaveConfigFileDialog.InitialDirectory = "";
            SaveConfigFileDialog.Filter = "zip files (*.zip)|*.zip|All files (*.*)|*.*";
            SaveConfigFileDialog.FilterIndex = 1;
            SaveConfigFileDialog.CheckFileExists = false;
            SaveConfigFileDialog.CheckPathExists = true;
            // The default name uses the current culture's short date with each '/' replaced by
            // '_', because '/' is not allowed in file names. Cultures using other separators keep
            // them as they are.
            SaveConfigFileDialog.FileName = "ZONEMIX Configuration_" + DateTime.Now.Date.ToShortDateString().Replace("/","_");

            if (SaveConfigFileDialog.ShowDialog() == true)
            {
                // ShowDialog returns a nullable bool; only true, meaning the user confirmed,
                // triggers the save. Cancel or closing the dialog returns false or null and
                // nothing is written.
                Helper_SaveAllSystemConfigurations(SaveConfigFileDialog.FileName, true, true, true, true, true, true, false);
            }
        }

        /// <summary>
        /// Opens the load-configuration window or brings the existing one forward; its values are
        /// loaded only on creation.
        /// </summary>
        private void Button_LoadConfig_Click(object sender, RoutedEventArgs e)
        {
            if (LoadConfigurationSubWindow == null || LoadConfigurationSubWindow.IsLoaded == false)
            {
                LoadConfigurationSubWindow = new LoadConfigurationWindow();
                LoadConfigurationSubWindow.ShowInTaskbar = true;
                LoadConfigurationSubWindow.Owner = Application.Current.MainWindow;
                LoadConfigurationSubWindow.UpdateFormValues();
                LoadConfigurationSubWindow.Show();
            }
            else
            {
                LoadConfigurationSubWindow.Activate();
            }
        }

        /// <summary>
        /// Opens the user-access admin window as a modal dialog. When online, the device security
        /// repository must be read first; a failed read shows a message and stops here without
        /// opening the window.
        /// </summary>
        private void Button_Admin_Click(object sender, RoutedEventArgs e)
        {
            Helper_CloseAllWindowsExceptMainWindowAndConnectionWindow();

            if (AdminSubWindow == null || AdminSubWindow.IsLoaded == false)
            {
                /// No need to reload configuration
                if (OfflineModeFlag == false)
                {
                    if (RepoManagement.GetDeviceSecurityRepo() == false)
                    {
                        // LastOperationError is set by the failed repository read. The
                        // "error:Operation_Denied" marker tells a refused security access apart
                        // from any other read failure.
                        if (LastOperationError.Contains("error:Operation_Denied") == true)
                        {
                            MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                        }
                        else
                        {
                            MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading UserAccess config data from device");
                        }
                        return;
                    }
                }

                AdminSubWindow = new AdminWindow();
                AdminSubWindow.ShowInTaskbar = true;

                // No Owner is set for this window, unlike the other sub-windows. The window is
                // filled from the security repository, which was just refreshed when online or
                // holds the offline values otherwise.
                AdminSubWindow.TitleText = "Secure Access Admin";
                AdminSubWindow.UserEnabledFlag = RepoHandler_Get.RepoGet_device_security_enable();
                AdminSubWindow.Username = RepoHandler_Get.RepoGet_device_security_user1_name();
                AdminSubWindow.Password = RepoHandler_Get.RepoGet_device_security_user1_password();
                // The window is given the save and login routines as delegates, so it can write
                // user changes and log in without knowing the repository handler.
                AdminSubWindow.performUserUpdate = RepoHandler_Save.RepoSave_device_security;
                AdminSubWindow.performLogin = RepoHandler_Save.RepoSave_device_security_login;

                AdminSubWindow.UpdateFormValues();
                // ShowDialog blocks this handler until the admin window closes, so the Activate
                // branch is reached only if the field still refers to a window that is loaded.
                AdminSubWindow.ShowDialog();
            }
            else
            {
                AdminSubWindow.Activate();
            }           
        }


        /// <summary>
        /// Closes other sub-windows, then shows the restore-defaults confirmation window. Any
        /// restore happens from that window, not from this handler.
        /// </summary>
        private void Button_RestoreDefaults_Click(object sender, RoutedEventArgs e)
        {
            Helper_CloseAllWindowsExceptMainWindowAndConnectionWindow();

            if (RestoreDefaultsConfirmationWindow == null || RestoreDefaultsConfirmationWindow.IsLoaded == false)
            {
                RestoreDefaultsConfirmationWindow = new RestoreDefaultsConfirmationWindow();
                RestoreDefaultsConfirmationWindow.ShowInTaskbar = true;
                RestoreDefaultsConfirmationWindow.Owner = Application.Current.MainWindow;
                RestoreDefaultsConfirmationWindow.Show();
            }
            else
            {
                RestoreDefaultsConfirmationWindow.Activate();
            }
        }

        /// <summary>
        /// Same guarded pattern as Admin, but for front-panel settings, and the window is shown
        /// without blocking.
        /// </summary>
        private void Button_FrontPanel_Clicked(object sender, RoutedEventArgs e)
        {

            if (FrontPanelSubWindow == null || FrontPanelSubWindow.IsLoaded == false)
            {
                /// No need to reload configuration
                if (OfflineModeFlag == false)
                {
                    if (RepoManagement.GetDeviceFrontpanelRepo() == false)
                    {
                        if (LastOperationError.Contains("error:Operation_Denied") == true)
                        {
                            MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                        }
                        else
                        {
                            MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading FrontPanel config data from device");
                        }
                        return;
                    }
                }
                FrontPanelSubWindow = new FrontPanelWindow();
                FrontPanelSubWindow.ShowInTaskbar = true;
                FrontPanelSubWindow.Owner = Application.Current.MainWindow;
                FrontPanelSubWindow.UpdateFormValues();
                FrontPanelSubWindow.Show();
            }
            else
            {
                 FrontPanelSubWindow.Activate();
            }
        }

        /// <summary>
        /// Refreshes priority data every time the button is pressed, even if the priority window is
        /// already open, then shows or focuses the window.
        /// </summary>
        private void button_Priority_Clicked(object sender, RoutedEventArgs e)
        {
            if (OfflineModeFlag == false)
            {
                string tempFilePath = Helper_ApplicationPathHandler.GET_Path_AppRoamingPriorityFileName();

                // Must delete local priority file in case it exists, as it will be used to overwrite configuration online if need be
                // REASON: there is no library mechanism available to delete a file over Http POST://
                try
                {
                    // Any error from the delete, such as a missing folder or a locked file, is
                    // swallowed so that the download is still attempted.
                    File.Delete(tempFilePath);
                }
                catch
                {
                }

                // Must halt updater
                StopUpdater();

                // Must halt local settings updater
                StopLocalUpdater();

                // The three steps run in order and stop at the first failure: download the file,
                // parse it into the repository, then read the priority repository. Any false
                // result leads to the default-configuration path.
                if ((Helper_Priority_DownloadConfigFromDevice() == false || Helper_Priority_ReadDownloadedPriorityConfigAndWriteToRepository() == false) ||
                    RepoManagement.GetPriorityRepo() == false)
                {
                    // On failure the user is told, and a default priority file is written at the
                    // same roaming path the download would have used.
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Error encountered reading Priority config data from device. Using default priority configuration instead.", "Error", PromptAlertWindowButtonEnum.Continue);
                    // Only generate a config file to put in App path folder. This way - the device will get updated automatically on connections
                    Helper_Priority_GenerateConfigFile(Helper_ApplicationPathHandler.GET_Path_AppRoamingPriorityFileName());
                }
                // Restart updaters
                StartUpdater();
                // Both updaters are restarted whether the refresh succeeded or failed, matching
                // the two stop calls above.
                StartLocalUpdater();
            }
            else
            {
                string tempFilePath = Helper_ApplicationPathHandler.GET_Path_AppRoamingPriorityFileName();	
                try
                {
                    // Offline, an existing local priority file is kept; a default one is generated
                    // only if none exists. File errors are ignored.
                    if (File.Exists(tempFilePath) == false)
                    {
                        Helper_Priority_GenerateConfigFile(Helper_ApplicationPathHandler.GET_Path_AppRoamingPriorityFileName());
                    }
                }
                catch
                {
                }
            }

            // The priority window reads its values in UpdateFormValues at creation; a window that
            // is already open is only focused and is not reloaded.
            if (PrioritySubWindow == null || PrioritySubWindow.IsLoaded == false)
            {
                PrioritySubWindow = new PriorityWindow();
                PrioritySubWindow.ShowInTaskbar = true;
                PrioritySubWindow.Owner = Application.Current.MainWindow;
                PrioritySubWindow.UpdateFormValues();
                PrioritySubWindow.Show();
            }
            else
            {
                PrioritySubWindow.Activate();
            }
        }

        /// <summary>
        /// Opens the logic inputs/outputs window, first showing the modal help popup if the stored
        /// local flag asks for it.
        /// </summary>
        public void Button_LogicInputsOutputs_Clicked(object sender, RoutedEventArgs e)
        {

            // ShowDialog blocks, so the main window opens only after the help popup is closed.
            if (Helper_LocalConfigurationHandler.Get_FlagPromptGPIOInfoWindow() == true)
            {
                LogicInputsOutputsHelpPopupWindow popupWindow = new LogicInputsOutputsHelpPopupWindow();
                popupWindow.ShowDialog();
            }

            // Both models use the 8-channel window class. For ZONEMIX4, channels 5 to 8 are
            // hidden.
            if (ZONEMIXMODEL == RepoConfig.ZoneMixModelEnum.ZONEMIX4)
            {
                if (LogicInputsOutputsSubWindow8 == null || LogicInputsOutputsSubWindow8.IsLoaded == false)
                {
                    LogicInputsOutputsSubWindow8 = new LogicInputsOutputsWindow8();
                    LogicInputsOutputsSubWindow8.ShowInTaskbar = true;
                    LogicInputsOutputsSubWindow8.Owner = Application.Current.MainWindow;

                    // The four-channel layout scales the window height from the main window's
                    // height. Example: a main window height of 832 gives 832 × 428 / 832 = 428; a
                    // height of 731 gives about 376.
                    LogicInputsOutputsSubWindow8.Height = this.Height * 428 / 832;

                    // Fixes the main grid at 356 units so the shorter window fits the four
                    // remaining channel rows.
                    LogicInputsOutputsSubWindow8.gridmain_height.Height = new System.Windows.GridLength(356);

                    LogicInputsOutputsSubWindow8.grid_gpi5.Visibility = Visibility.Hidden;
                    LogicInputsOutputsSubWindow8.grid_gpi6.Visibility = Visibility.Hidden;
                    LogicInputsOutputsSubWindow8.grid_gpi7.Visibility = Visibility.Hidden;
                    LogicInputsOutputsSubWindow8.grid_gpi8.Visibility = Visibility.Hidden;

                    // Hiding a grid alone keeps its space. Setting the input rows to zero height
                    // removes the gap that channels 5 to 8 would leave.
                    LogicInputsOutputsSubWindow8.gridrow_gpi5.Height = new System.Windows.GridLength(0);
                    LogicInputsOutputsSubWindow8.gridrow_gpi6.Height = new System.Windows.GridLength(0);
                    LogicInputsOutputsSubWindow8.gridrow_gpi7.Height = new System.Windows.GridLength(0);
                    LogicInputsOutputsSubWindow8.gridrow_gpi8.Height = new System.Windows.GridLength(0);

                    LogicInputsOutputsSubWindow8.grid_gpo5.Visibility = Visibility.Hidden;
                    LogicInputsOutputsSubWindow8.grid_gpo6.Visibility = Visibility.Hidden;
                    LogicInputsOutputsSubWindow8.grid_gpo7.Visibility = Visibility.Hidden;
                    LogicInputsOutputsSubWindow8.grid_gpo8.Visibility = Visibility.Hidden;

                    LogicInputsOutputsSubWindow8.gridrow_gpo5.Height = new System.Windows.GridLength(0);
                    LogicInputsOutputsSubWindow8.gridrow_gpo6.Height = new System.Windows.GridLength(0);
                    LogicInputsOutputsSubWindow8.gridrow_gpo7.Height = new System.Windows.GridLength(0);
                    LogicInputsOutputsSubWindow8.gridrow_gpo8.Height = new System.Windows.GridLength(0);

                    // This trimming runs only when the window is created; a reused window keeps
                    // the layout from when it was built.
                    LogicInputsOutputsSubWindow8.UpdateFormValues();
                    LogicInputsOutputsSubWindow8.Show();
                }
                else
                {
                    LogicInputsOutputsSubWindow8.Activate();
                }
            }
            else
            {
                // Any other model value uses the full eight-channel layout with no trimming.
                if (LogicInputsOutputsSubWindow8 == null || LogicInputsOutputsSubWindow8.IsLoaded == false)
                {
                    LogicInputsOutputsSubWindow8 = new LogicInputsOutputsWindow8();
                    LogicInputsOutputsSubWindow8.ShowInTaskbar = true;
                    LogicInputsOutputsSubWindow8.Owner = Application.Current.MainWindow;
                    LogicInputsOutputsSubWindow8.UpdateFormValues();
                    LogicInputsOutputsSubWindow8.Show();
                }
                else
                {
                    LogicInputsOutputsSubWindow8.Activate();
                }
            }
        }

        /// <summary>
        /// Opens the master override window. Unlike the priority button, the priority file is
        /// refreshed only when the window is about to be created, not when an open window is just
        /// focused.
        /// </summary>
        public void Button_MasterOverride_Clicked(object sender, RoutedEventArgs e)
        {
            if (MasterOverrideSubWindow == null || MasterOverrideSubWindow.IsLoaded == false)
            {
                // Same sequence as the priority button: delete the local copy, stop both updaters,
                // download, parse and read the repository, fall back to a default file on failure,
                // then restart the updaters.
                if (OfflineModeFlag == false)
                {
                    string tempFilePath = Helper_ApplicationPathHandler.GET_Path_AppRoamingPriorityFileName();

                    // Must delete local priority file in case it exists, as it will be used to overwrite configuration online if need be
                    // REASON: there is no library mechanism available to delete a file over Http POST://
                    try
                    {
                        File.Delete(tempFilePath);
                    }
                    catch
                    {
                    }

                    // Must halt updater
                    StopUpdater();

                    // Must halt local settings updater
                    StopLocalUpdater();

                    if ((Helper_Priority_DownloadConfigFromDevice() == false || Helper_Priority_ReadDownloadedPriorityConfigAndWriteToRepository() == false) ||
                        RepoManagement.GetPriorityRepo() == false)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Error encountered reading Priority config data from device. Using default priority configuration instead.", "Error", PromptAlertWindowButtonEnum.Continue);
                        // Only generate a config file to put in App path folder. This way - the device will get updated automatically on connections
                        Helper_Priority_GenerateConfigFile(Helper_ApplicationPathHandler.GET_Path_AppRoamingPriorityFileName());
                    }
                    // Restart updaters
                    StartUpdater();
                    StartLocalUpdater();
                }
                else
                {
                    string tempFilePath = Helper_ApplicationPathHandler.GET_Path_AppRoamingPriorityFileName();
                    try
                    {
                        if (File.Exists(tempFilePath) == false)
                        {
                            Helper_Priority_GenerateConfigFile(Helper_ApplicationPathHandler.GET_Path_AppRoamingPriorityFileName());
                        }
                    }
                    catch
                    {
                    }
                }

                // The window's form values are read after the priority data above has been
                // refreshed or defaulted.
                MasterOverrideSubWindow = new MasterOverrideWindow();
                MasterOverrideSubWindow.ShowInTaskbar = true;
                MasterOverrideSubWindow.Owner = Application.Current.MainWindow;
                MasterOverrideSubWindow.UpdateFormValues();
                MasterOverrideSubWindow.Show();
            }
            else
            {
                MasterOverrideSubWindow.Activate();
            }
        }

        /// <summary>
        /// Refreshes the daylight-savings file and the clock repository when online, then opens or
        /// focuses the date-time window. The updaters are not stopped here.
        /// </summary>
        public void Button_DateTime_Clicked(object sender, RoutedEventArgs e)
        {
            if (OfflineModeFlag == false)
            {
                string tempFilePath = Helper_ApplicationPathHandler.GET_Path_AppRoamingDaylightSavingsFileName();

                // Must delete local daylight savings in case it exists, as it will be used to overwrite configuration online if need be
                // REASON: there is no library mechanism available to delete a file over Http POST://
                try
                {
                    File.Delete(tempFilePath);
                }
                catch
                {
                }


                // A failed download does not stop the handler; the download helper has already
                // logged and stopped progress. Only a file that downloads but cannot be parsed
                // raises the corrupted-settings alert.
                if (Helper_DateTime_DownloadDaylightSavingsConfigurations() == true)
                {
                    if (Helper_DateTime_ReadDownloadedDaylightSavingsConfigAndWriteToRepository() == false)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("The daylight savings configuration is corrupted, please re-enter settings. ", "Default configuration", PromptAlertWindowButtonEnum.Confirm);
                    }
                }

                // Reading the clock repository is the only step that prevents the window from
                // opening; it shows an error and returns.
                if (RepoManagement.GetDeviceRtcRepo() == false)
                {
                    MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading date time config data from device");
                    return;
                }

            }

            // Offline, no device reads happen and the window opens with the data already in the
            // repository.
            if (DateTimeSubWindow == null || DateTimeSubWindow.IsLoaded == false)
            {
                DateTimeSubWindow = new DateTimeWindow();
                DateTimeSubWindow.ShowInTaskbar = true;
                DateTimeSubWindow.Owner = Application.Current.MainWindow;
                DateTimeSubWindow.UpdateFormValues();
                DateTimeSubWindow.Show();
            }
            else
            {
                DateTimeSubWindow.Activate();
            }
        }

        /// <summary>
        /// Copies the daylight-savings file from the device file system to the local roaming path
        /// over the active link. Returns true on success and false after stopping progress and
        /// logging on failure.
        /// </summary>
        bool Helper_DateTime_DownloadDaylightSavingsConfigurations()
        {
            if (this.COMMSMODE == RepoConfig.CommsModeEnum.SERIAL) 
            { 
                // Serial links use the XMODEM single-file transfer; false means the transfer
                // failed.
                if (Helper_FileSystem_XMODEM_RetrieveSingleFile(Helper_FirmwarePathHandler.GET_Path_DaylightSavingsFilePathAndName(),
                                                                Helper_ApplicationPathHandler.GET_Path_AppRoamingDaylightSavingsFileName(),
                                                                true, false, true, true) == false)
                {
                    ProgressStop();
                    Console.WriteLine("Helper_DateTime_DownloadDaylightSavingsConfigurations error.");
                    return false;
                }
            }
            else
            {
                string err;
                // The network path reports failure as a non-empty message; an empty string means
                // success. The message is kept in err for logging.
                if ((err = Helper_NetworkCommsHandler.NetworkComms_HttpGET_GetASingleFileFromFwFileSystem(Helper_FirmwarePathHandler.GET_Path_DaylightSavingsFilePathAndName(),
                                                                Helper_ApplicationPathHandler.GET_Path_AppRoamingDaylightSavingsFileName())) != string.Empty)
                {
                    ProgressStop();
                    Console.WriteLine("Helper_DateTime_DownloadDaylightSavingsConfigurations ERROR: " + err);
                    return false;
                }
            }

            // Reached only when the transfer on the chosen link succeeded.
            return true;
        }

        /// <summary>
        /// Opens the network window. When online, it first reads both the network and the
        /// connection repositories.
        /// </summary>
        private void Button_Network_Clicked(object sender, RoutedEventArgs e)
        {
            if (NetworkConnectionSubWindow == null || NetworkConnectionSubWindow.IsLoaded == false)
            {
                /// No need to reload configuration
                if (OfflineModeFlag == false)
                {
                    // The check stops at the first failure, so the connection repository is read
                    // only if the network read succeeded. Either failure shows the denied or
                    // generic message and opens nothing.
                    if (RepoManagement.GetDeviceNetworkRepo() == false || RepoManagement.GetDeviceConnectionRepo() == false)
                    {
                        if (LastOperationError.Contains("error:Operation_Denied") == true)
                        {
                            MainWindow_Serial_ConfigUpdateFailHandler("Security access denied");
                        }
                        else
                        {
                            MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading Network config data from device");
                        }
                        return;
                    }
                }
                NetworkConnectionSubWindow = new NetworkConnectionWindow();
                NetworkConnectionSubWindow.ShowInTaskbar = true;
                NetworkConnectionSubWindow.Owner = Application.Current.MainWindow;
                NetworkConnectionSubWindow.UpdateFormValues();
                NetworkConnectionSubWindow.Show();
            }
            else
            {
                NetworkConnectionSubWindow.Activate();
            }
        }

        /// <summary>
        /// Opens a name-change window for the device name, pre-filled from the repository.
        /// </summary>
        private void Button_device_name_changed(object sender, RoutedEventArgs e)
        {
            if (DeviceNameChangeWindow == null || DeviceNameChangeWindow.IsLoaded == false)
            {
                DeviceNameChangeWindow = new NameChangeWindow();
                DeviceNameChangeWindow.ShowInTaskbar = true;
                DeviceNameChangeWindow.Owner = Application.Current.MainWindow;

                DeviceNameChangeWindow.TitleText = "Device name change";
                DeviceNameChangeWindow.NameText = RepoHandler_Get.RepoGet_device_config_name();
                // The window calls UpdateTextBox_device_name when the user confirms, so updating
                // the repository and the UI stays in MainWindow. Index 0 is passed to
                // UpdateFormValues here, the same index the input 1 button passes.
                DeviceNameChangeWindow.performNameUpdate = UpdateTextBox_device_name;

                DeviceNameChangeWindow.UpdateFormValues(0);
                DeviceNameChangeWindow.Show();
            }
            else
            {
                DeviceNameChangeWindow.Activate();
            }
        }


        /// <summary>
        /// Rebuilds and re-saves the scheduler without showing it. This happens only when
        /// calendar.ics exists in the scheduler UI folder and the scheduler helper reports it as
        /// version 1.1. Either missing condition logs a message and returns.
        /// </summary>
        public void Helper_FixSchedulerExceptionInStealthMode()
        {
            if (System.IO.File.Exists(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerUIConfigurationFolderPath() + "calendar.ics") == false)
            {
                Console.WriteLine("Helper_FixSchedulerExceptionInStealthMode: calendar.ics does not exist");
                return;
            }

            // Files that do not pass the version check are left untouched, so only version 1.1
            // calendars go through the re-save below.
            if (Scheduler.SchedulerHelper.Helper_GetVersion_IcsIsV1dot1(Helper_ApplicationPathHandler.GET_Path_AppRoamingSchedulerUIConfigurationFolderPath() + "calendar.ics") == false)
            {
                Console.WriteLine("Helper_FixSchedulerExceptionInStealthMode: ICS file is not V1.1");
                return;
            }

            /// No need to reload configuration
            if (OfflineModeFlag == false)
            {
                // When online, the device clock repository is read first, as in the date-time and
                // scheduler buttons; a failed read stops this method.
                if (RepoManagement.GetDeviceRtcRepo() == false)
                {
                    MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading date time config data from device");
                    return;
                }
            }

            // Initialises the scheduler and realigns the calendar times before the window reads
            // its values, the same order as the scheduler button uses.
            Scheduler.SchedulerHelper.Helper_InitialiseScheduler(true);
            Scheduler.SchedulerHelper.Helper_ReadjustCalendarICSDateTimeToCorrectDateTimeRegardlessOfTimezone();
            // The window is created and filled but never shown, so IsLoaded stays false. A later
            // scheduler button click therefore replaces this instance with a new one.
            SchedulerSubWindow = new SchedulerWindow();
            SchedulerSubWindow.ShowInTaskbar = true;
            SchedulerSubWindow.Owner = Application.Current.MainWindow;
            SchedulerSubWindow.UpdateFormValues();

            // Calls the window's save routine directly with null sender and event arguments; the
            // third argument is passed as false.
            SchedulerSubWindow.Button_SaveSchedule_Clicked(null, null, false);

        }

        /// <summary>
        /// Opens the scheduler. When online, the clock repository must be read successfully first.
        /// </summary>
        public void Button_Scheduler_Clicked(object sender, RoutedEventArgs e)
        {

            /// No need to reload configuration
            if (OfflineModeFlag == false)
            {
                if (RepoManagement.GetDeviceRtcRepo() == false)
                {
                    MainWindow_Serial_ConfigUpdateFailHandler("Error encountered reading date time config data from device");
                    return;
                }
            }

            // Scheduler initialisation and calendar time realignment run on every click, even when
            // the scheduler window is already open and is only focused.
            Scheduler.SchedulerHelper.Helper_InitialiseScheduler(true);
            Scheduler.SchedulerHelper.Helper_ReadjustCalendarICSDateTimeToCorrectDateTimeRegardlessOfTimezone();

            // The help popup is modal and shows before the scheduler window whenever the stored
            // local flag is set.
            if (Helper_LocalConfigurationHandler.Get_FlagPromptSchedulerInfoWindow() == true)
            {
                SchedulerHelpPopupWindow popupWindow = new SchedulerHelpPopupWindow();
                popupWindow.ShowDialog();
            }



            // Form values load only when a new window is created.
            if (SchedulerSubWindow == null || SchedulerSubWindow.IsLoaded == false)
            {
                SchedulerSubWindow = new SchedulerWindow();
                SchedulerSubWindow.ShowInTaskbar = true;
                SchedulerSubWindow.Owner = Application.Current.MainWindow;
                SchedulerSubWindow.UpdateFormValues();
                SchedulerSubWindow.Show();
            }
            else
            {
                SchedulerSubWindow.Activate();
            }
        }

        void Button_Scheduler_DoubleClicked(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Shows the custom pager help popup if the stored local flag asks for it, then opens or
        /// focuses the pagers window. No device read happens here.
        /// </summary>
        void Button_Pagers_Clicked(object sender, RoutedEventArgs e)
        {
            if (Helper_LocalConfigurationHandler.Get_FlagPromptPagersInfoWindow() == true)
            {
                CustomPagerPopupWindow popupWindow = new CustomPagerPopupWindow();
                popupWindow.ShowDialog();
            }
            if (pagersSubWindow == null || pagersSubWindow.IsLoaded == false)
            {
                pagersSubWindow = new PagersWindow();
                pagersSubWindow.ShowInTaskbar = true;
                pagersSubWindow.Owner = Application.Current.MainWindow;
                pagersSubWindow.UpdateFormValues();
                pagersSubWindow.Show();
            }
            else
            {
                pagersSubWindow.Activate();
            }
        }


        /// <summary>
        /// Opens the remotes window, or re-shows and focuses the existing one.
        /// </summary>
        public void Button_Remotes_Clicked(object sender, RoutedEventArgs e)
        {
            if (remotesSubWindow == null || remotesSubWindow.IsLoaded == false)
            {
                remotesSubWindow = new RemotesWindow();
                remotesSubWindow.ShowInTaskbar = true;
                remotesSubWindow.Owner = Application.Current.MainWindow;
                remotesSubWindow.UpdateFormValues();
                remotesSubWindow.Show();
            }
            else
            {
                // Show is called before Activate so that a remotes window which has been hidden
                // but not closed becomes visible again.
                remotesSubWindow.Show();
                remotesSubWindow.Activate();
            }
        }

        /// <summary>
        /// Saves the stereo-link toggle for the first input pair and keeps the second input in step
        /// with it. The sender must be a ToggleButton.
        /// </summary>
        void Button_stereolink_Clicked(object sender, RoutedEventArgs e)
        {
            bool newValue;
            // IsChecked is a nullable bool, so an indeterminate toggle (null) is treated as off.
            if ((sender as System.Windows.Controls.Primitives.ToggleButton).IsChecked == true)
            {
                newValue = true;
            }
            else
            {
                newValue = false;
            }

            // The setting is first written for input index 0. If that write fails, nothing else is
            // saved and the repository mapper is not refreshed.
            if (RepoHandler_Save.RepoSave_active_inX_stereolink(0, newValue) == false)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update stereolink.", "Error", PromptAlertWindowButtonEnum.OK);
            }
            else
            {
                if (newValue == false)
                {
                    // When linking is turned off, the off state is also written for input index 1;
                    // a failure there shows an alert but still reaches the mapper refresh.
                    if (RepoHandler_Save.RepoSave_active_inX_stereolink(1, newValue) == false)
                    {
                        MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to update stereolink.", "Error", PromptAlertWindowButtonEnum.OK); 
                    }
                }
                else
                {
                    /// Make sure input2 settings window (if opened) is closed
                    if (Input2FilterWindow != null)
                    {
                        // When linking is turned on, the input 2 filter window is closed if one
                        // exists.
                        Input2FilterWindow.Close();
                    }
                }

                // The active repository mapping is rebuilt after a successful first save, so later
                // reads use the new link state.
                RepoManagement.UpdateActiveRepositoryMapper();
            }

            // The main window is redrawn in every case, including failure, so the toggle shows
            // whatever the repository now holds.
            UpdateMainWindow();
        }


        /// <summary>
        /// Opens a rename window for input 1. Index 0 is used for the repository read and for
        /// UpdateFormValues, so input numbers 1 to 4 map to indexes 0 to 3.
        /// </summary>
        private void Button_in1_name_Clicked(object sender, RoutedEventArgs e)
        {
            if (In1NameChangeWindow == null ||
               In1NameChangeWindow.IsLoaded == false)
            {
                In1NameChangeWindow = new NameChangeWindow();
                In1NameChangeWindow.ShowInTaskbar = true;
                In1NameChangeWindow.Owner = Application.Current.MainWindow;
                In1NameChangeWindow.TitleText = "Input 1 name change";
                In1NameChangeWindow.NameText = RepoHandler_Get.RepoGet_active_inX_name(0);
                // All four input buttons share UpdateButton_inX_name as the confirm callback; the
                // index passed to UpdateFormValues tells the window which input it edits.
                In1NameChangeWindow.performNameUpdate = UpdateButton_inX_name;
                In1NameChangeWindow.UpdateFormValues(0);
                In1NameChangeWindow.Show();
            }
            else
            {
                In1NameChangeWindow.Activate();
            }
        }

        /// <summary>
        /// Same as input 1, using index 1.
        /// </summary>
        private void Button_in2_name_Clicked(object sender, RoutedEventArgs e)
        {
            if (In2NameChangeWindow == null ||
               In2NameChangeWindow.IsLoaded == false)
            {
                In2NameChangeWindow = new NameChangeWindow();
                In2NameChangeWindow.ShowInTaskbar = true;
                In2NameChangeWindow.Owner = Application.Current.MainWindow;
                In2NameChangeWindow.TitleText = "Input 2 name change";
                In2NameChangeWindow.NameText = RepoHandler_Get.RepoGet_active_inX_name(1);
                In2NameChangeWindow.performNameUpdate = UpdateButton_inX_name;
                In2NameChangeWindow.UpdateFormValues(1);
                In2NameChangeWindow.Show();
            }
            else
            {
                In2NameChangeWindow.Activate();
            }
        }

        /// <summary>
        /// Same as input 1, using index 2.
        /// </summary>
        private void Button_in3_name_Clicked(object sender, RoutedEventArgs e)
        {
            if (In3NameChangeWindow == null ||
               In3NameChangeWindow.IsLoaded == false)
            {
                In3NameChangeWindow = new NameChangeWindow();
                In3NameChangeWindow.ShowInTaskbar = true;
                In3NameChangeWindow.Owner = Application.Current.MainWindow;
                In3NameChangeWindow.TitleText = "Input 3 name change";
                In3NameChangeWindow.NameText = RepoHandler_Get.RepoGet_active_inX_name(2);
                In3NameChangeWindow.performNameUpdate = UpdateButton_inX_name;
                In3NameChangeWindow.UpdateFormValues(2);
                In3NameChangeWindow.Show();
            }
            else
            {
                In3NameChangeWindow.Activate();
            }
        }

        /// <summary>
        /// Same as input 1, using index 3.
        /// </summary>
        private void Button_in4_name_Clicked(object sender, RoutedEventArgs e)
        {
            if (In4NameChangeWindow == null ||
               In4NameChangeWindow.IsLoaded == false)
            {
                In4NameChangeWindow = new NameChangeWindow();
                In4NameChangeWindow.ShowInTaskbar = true;
                In4NameChangeWindow.Owner = Application.Current.MainWindow;
                In4NameChangeWindow.TitleText = "Input 4 name change";
                In4NameChangeWindow.NameText = RepoHandler_Get.RepoGet_active_inX_name(3);
                In4NameChangeWindow.performNameUpdate = UpdateButton_inX_name;
                In4NameChangeWindow.UpdateFormValues(3);
                In4NameChangeWindow.Show();
            }
            else
            {
                In4NameChangeWindow.Activate();
            }
        }
    }
}
