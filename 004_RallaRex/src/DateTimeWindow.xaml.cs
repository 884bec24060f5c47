/*
 * Edits the device clock settings held in MainWindow's active repository and saves them back.
 * UpdateFormValues fills the controls from ActiveRepo.device_rtc and the firmware clock. The
 * daylight saving grid and the add and remove buttons work directly on the repository's list.
 * Helper_ApplyDateTimeConfigurationToFirmware saves each setting through RepoHandler_Save and
 * writes the dates to a local JSON file. When asked, it also sends that file to the device. The
 * mode combo's index is used both as an RtcModeEnum value and as an index into rtcModeValues.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RallaRex.Helpers;
using RallaRex.Repository;

namespace RallaRex
{
    /// <summary>
    /// The device clock: time source (NTP or manual), UTC offset and region, the manual date and
    /// time, and the daylight saving dates kept in the daylightSavings.json file.
    /// </summary>
    public partial class DateTimeWindow : Window
    {
        /// <summary>
        /// The cast runs when the window is constructed, so the application's main window must
        /// already be a MainWindow. The repository and the comms state are read through this
        /// reference.
        /// </summary>
        private MainWindow MainWindowRef = (MainWindow)Application.Current.MainWindow;

        // Device rtc mode values for RtcModeEnum.RtcModeNTP and RtcModeEnum.RtcModeManual.
        private static readonly string[] rtcModeValues = { "n", "m" };

        /// <summary>
        /// Each DisplayText is shown in the grid's action column and is also written as the row's
        /// actionName on apply. A row whose type has no entry here makes First throw when the
        /// settings are applied.
        /// </summary>
        private static readonly List<DaylightSavingsAction> daylightSavingsActions = new List<DaylightSavingsAction>
        {
            new DaylightSavingsAction { DisplayText = "+1 hour", ActionType = RepoConfig.Device_Rtc_DaylightSavingType_Enum.Forward },
            new DaylightSavingsAction { DisplayText = "-1 hour", ActionType = RepoConfig.Device_Rtc_DaylightSavingType_Enum.Backward },
        };

        // Regions as the system lists them, e.g. "(UTC+10:00) Canberra, Melbourne, Sydney" with 10.
        private readonly List<UTCOffsets> utcOffsets = TimeZoneInfo.GetSystemTimeZones()
            .Select(tz => new UTCOffsets { DisplayText = tz.DisplayName, Value = (float)tz.BaseUtcOffset.TotalHours }).ToList();

        public DateTimeWindow()
        {
            InitializeComponent();
            // Only the item lists are set here; the selected values come from UpdateFormValues.
            comboBox_UtcOffset.ItemsSource = utcOffsets;
            column_DaylightSavingAction.ItemsSource = daylightSavingsActions;
        }

        public void UpdateFormValues()
        {
            RepoConfig.Device_Rtc rtc = MainWindowRef.ActiveRepo.device_rtc;

            // Any stored mode other than the manual value, null included, selects NTP.
            comboBox_RtcMode.SelectedIndex = rtc.mode == rtcModeValues[(int)RtcModeEnum.RtcModeManual] ? (int)RtcModeEnum.RtcModeManual : (int)RtcModeEnum.RtcModeNTP;
            // A stored region name wins. If it is missing or not listed, the first zone with an
            // equal base offset is chosen; for example, tz_offset 10 picks the first +10:00 zone.
            // With no match, the selection is cleared.
            comboBox_UtcOffset.SelectedItem = utcOffsets.FirstOrDefault(o => o.DisplayText == rtc.tz_region) ?? utcOffsets.FirstOrDefault(o => o.Value == rtc.tz_offset);
            // The date and time shown come from the firmware clock, not from the repository.
            datePicker_Date.SelectedDate = Helper_DateTimeHandler.dateTime_Firmware.Date;
            textBox_Time.Text = Helper_DateTimeHandler.dateTime_Firmware.ToString("HH:mm:ss");
            checkBox_DlsOn.IsChecked = rtc.dls_on;
            checkBox_DlsUpdateEnable.IsChecked = rtc.dls_update.enable;
            // The grid is bound to the repository's own list, so edits in the grid change the
            // repository directly.
            dataGrid_DaylightSavings.ItemsSource = rtc.daylightSavingsList;
        }

        private void ComboBox_RtcMode_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The date and time are only sent in manual mode; NTP sets the clock otherwise.
            bool manual = comboBox_RtcMode.SelectedIndex == (int)RtcModeEnum.RtcModeManual;
            datePicker_Date.IsEnabled = manual;
            textBox_Time.IsEnabled = manual;
        }

        /// <summary>
        /// Sends the form to the device and writes the daylight saving dates to the local
        /// daylightSavings.json. With uploadFlag the file is also sent to the device and the
        /// result shown; without it (configuration load) the caller sends the file.
        /// </summary>
        public bool Helper_ApplyDateTimeConfigurationToFirmware(bool uploadFlag)
        {
            // Using &= runs every save even after one fails, and the result is false if any save
            // failed.
            bool success = true;
            // If nothing is selected, the index is -1; Max turns it into 0, so the mode becomes
            // NTP ("n").
            string mode = rtcModeValues[Math.Max(comboBox_RtcMode.SelectedIndex, 0)];

            success &= RepoHandler_Save.RepoSave_device_rtc_mode(mode);
            // If no offset is selected, neither the offset nor the region is saved.
            if (comboBox_UtcOffset.SelectedItem is UTCOffsets offset)
            {
                success &= RepoHandler_Save.RepoSave_device_rtc_tz_offset(offset.Value);
                if (RepoManagement.IsTZRegionSupported())
                    success &= RepoHandler_Save.RepoSave_device_rtc_tz_region(offset.DisplayText);
            }

            if (mode == rtcModeValues[(int)RtcModeEnum.RtcModeManual])
            {
                // The time must match H:mm:ss, so "9:05:00" and "09:05:00" pass but "9:05" fails.
                // Returning here skips the daylight saving flags, the file and the upload,
                // although the mode and the offset are already saved.
                if (datePicker_Date.SelectedDate == null || !DateTime.TryParseExact(textBox_Time.Text.Trim(), "H:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime time))
                {
                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Please enter a date and a time as HH:mm:ss.", "Date / Time", PromptAlertWindowButtonEnum.OK);
                    return false;
                }
                DateTime date = datePicker_Date.SelectedDate.Value;
                success &= RepoHandler_Save.RepoSave_device_rtc_date_year(date.Year);
                success &= RepoHandler_Save.RepoSave_device_rtc_date_month(date.Month);
                success &= RepoHandler_Save.RepoSave_device_rtc_date_day(date.Day);
                success &= RepoHandler_Save.RepoSave_device_rtc_time_hour(time.Hour);
                success &= RepoHandler_Save.RepoSave_device_rtc_time_min(time.Minute);
                success &= RepoHandler_Save.RepoSave_device_rtc_time_sec(time.Second);
                Helper_DateTimeHandler.Helper_SynchroniseDateTimeRepository();
            }

            // Older firmware has no daylight saving settings; the reader asks for them on the same check.
            if (RepoManagement.IsDLSSupported())
            {
                success &= RepoHandler_Save.RepoSave_device_rtc_dls_on(checkBox_DlsOn.IsChecked == true);
                success &= RepoHandler_Save.RepoSave_device_rtc_dls_update_enable(checkBox_DlsUpdateEnable.IsChecked == true);
            }

            // Number the dates in order and name each action as MainWindow reads them back.
            List<RepoConfig.Device_Rtc_DaylightSaving> daylightSavingsList = MainWindowRef.ActiveRepo.device_rtc.daylightSavingsList.ToList();
            // ToList copies only the list, not the rows. Setting no and actionName therefore also
            // changes the rows in the repository. Rows are numbered from 1 in grid order.
            for (int i = 0; i < daylightSavingsList.Count; i++)
            {
                daylightSavingsList[i].no = i + 1;
                daylightSavingsList[i].actionName = daylightSavingsActions.First(a => a.ActionType == daylightSavingsList[i].daylightSavingType).DisplayText;
            }
            try
            {
                // The file holds a single DaylightSavings property containing the rows. If the
                // write fails, an alert is shown and the method returns false before any upload.
                File.WriteAllText(Helper_ApplicationPathHandler.GET_Path_AppRoamingDaylightSavingsFileName(), JsonConvert.SerializeObject(new { DaylightSavings = daylightSavingsList }));
            }
            catch (Exception ex)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Could not write the daylight savings file. Error is: " + ex.Message, "Error", PromptAlertWindowButtonEnum.OK);
                return false;
            }

            // When called for a configuration load, it returns without showing any message.
            if (!uploadFlag)
                return success;

            // In offline mode nothing is sent, but the success message still appears if the saves
            // succeeded.
            if (!MainWindowRef.OfflineModeFlag)
            {
                // Over serial, the file goes by XMODEM. Otherwise it is sent by HTTP POST, and any
                // reply containing "ERROR" counts as a failure.
                if (MainWindowRef.COMMSMODE == RepoConfig.CommsModeEnum.SERIAL)
                    success &= MainWindowRef.Helper_FileSystem_XMODEM_SendSingleFile(Helper_FirmwarePathHandler.GET_Path_DaylightSavingsFilePathAndName(), Helper_ApplicationPathHandler.GET_Path_AppRoamingDaylightSavingsFileName(), true, true, false);
                else
                    success &= !Helper_NetworkCommsHandler.NetworkComms_HttpPOST_SendASingleFileToFwFileSystemAsync(Helper_FirmwarePathHandler.GET_Path_DaylightSavingsFilePathAndName(), Helper_ApplicationPathHandler.GET_Path_AppRoamingDaylightSavingsFileName()).Contains("ERROR");
            }

            if (success)
                MainWindowHelper.Helper_Popup_ShowAlertMessage("The date and time settings have been applied.", "Success", PromptAlertWindowButtonEnum.OK);
            else
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to apply the date and time settings. " + MainWindowRef.LastOperationError, "Error", PromptAlertWindowButtonEnum.OK);
            return success;
        }

        private void Button_AddDaylightSaving_Click(object sender, RoutedEventArgs e)
        {
            // The new row gets its number and action name when the settings are applied.
            MainWindowRef.ActiveRepo.device_rtc.daylightSavingsList.Add(new RepoConfig.Device_Rtc_DaylightSaving());
        }

        private void Button_RemoveDaylightSaving_Click(object sender, RoutedEventArgs e)
        {
            if (dataGrid_DaylightSavings.SelectedItem is RepoConfig.Device_Rtc_DaylightSaving selected)
                MainWindowRef.ActiveRepo.device_rtc.daylightSavingsList.Remove(selected);
        }

        private void Button_Apply_Click(object sender, RoutedEventArgs e)
        {
            // The result is not used here, because the method shows its own success or error
            // popup.
            Helper_ApplyDateTimeConfigurationToFirmware(true);
        }

        private void Button_Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
