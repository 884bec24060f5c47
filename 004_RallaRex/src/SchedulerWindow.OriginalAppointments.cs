/*
 * Maps calendar appointments back to the repository's day schedules and day groups, keeps the
 * window's date and time labels current, and rewrites recurrence dates in an exported iCalendar
 * file. Each appointment carries a SchedulerRepo_Schedule_TagData in its Tag. The lookups match on
 * its schedule id, week number and day, and on whether Alternate_DayGroup_Id is zero, which
 * separates base appointments from alternate ones. The day-group lookup walks
 * MainWindowRef.SchedulerRepo from a day schedule's week and day slot to the matching DayGroup
 * entry. A DispatcherTimer, started and stopped as a pair, redraws the labels from the firmware
 * time held by Helpers.Helper_DateTimeHandler every 100 ms, and a separate method reads the device
 * clock first when not offline. The ICS rewrite reads the whole file, shifts UNTIL and EXDATE
 * values by the configured local-minus-UTC offset, and writes the file back only when the older
 * product id line is found.
 */
using System;
using System.IO;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

using System.Windows.Threading;
using System.Globalization;
using System.Text;


namespace RallaRex
{
    /// <summary>
    /// Interaction logic for SchedulerWindow.xaml
    /// </summary>
    public partial class SchedulerWindow : Window
    {
        /// <summary>
        /// Resolves the day group that a tag's schedule slot points to. It scans every DaySchedule
        /// whose DaySchedule_Id equals the tag's and picks the week block from
        /// DaySchedule_WeekNumber, where 0 to 3 select DaySchedule_Week1 to DaySchedule_Week4. It
        /// then picks the day within that block from DaySchedule_Day and returns the first DayGroup
        /// whose DayGroup_Id equals that day's DayGroupId. For example, week number 1 with Tuesday
        /// reads DaySchedule_Week2.Tuesday.DayGroupId. When nothing matches, a newly constructed
        /// SchedulerRepo_DayGroup is returned, so callers get an empty object rather than null.
        /// </summary>
        public Repository.RepoConfig.SchedulerRepo_DayGroup Helper_GetOriginalDayGroupFromScheduleTagData(Repository.RepoConfig.SchedulerRepo_Schedule_TagData schedulerRepo_Schedule_TagData)
        {
            // A null tag shows an alert and yields an empty day group instead of throwing, the
            // same shape of result as the not-found case at the end.
            if (schedulerRepo_Schedule_TagData == null)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Null Tag Data.", "Error", PromptAlertWindowButtonEnum.Continue);
                return new Repository.RepoConfig.SchedulerRepo_DayGroup();
            }

            // Default result, returned unchanged if no schedule or group matches; it is only
            // reassigned immediately before a return.
            Repository.RepoConfig.SchedulerRepo_DayGroup ScheduleRepoDayGroupTemp = new Repository.RepoConfig.SchedulerRepo_DayGroup();

            // The outer loop keeps going after a failed inner search, so a later DaySchedule with
            // the same id can still supply a match; the first match in list order wins.
            for (int i = 0; i < MainWindowRef.SchedulerRepo.DaySchedule.Count; i++)
            {
                if (schedulerRepo_Schedule_TagData.DaySchedule_Id == MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Id)
                {
                    // Week numbers are zero-based here: 0 is the first week block and 3 the
                    // fourth. Any other value shows an Unknown Week alert and the scan moves on,
                    // once for each schedule whose id matched.
                    switch (schedulerRepo_Schedule_TagData.DaySchedule_WeekNumber)
                    {
                        case 0:
                            switch (schedulerRepo_Schedule_TagData.DaySchedule_Day)
                            {
                                case Repository.RepoConfig.DayEnum.Sunday:

                                    // Linear search of the repository's day groups by id. If the
                                    // slot references an id that is not in the list, the loop
                                    // ends, the break leaves both switches, and the outer scan
                                    // continues.
                                    for (int j = 0; j < MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Sunday.DayGroupId)
                                        {
                                            ScheduleRepoDayGroupTemp = MainWindowRef.SchedulerRepo.DayGroup[j];
                                            return ScheduleRepoDayGroupTemp;
                                        }
                                    }
                                    break;
                                case Repository.RepoConfig.DayEnum.Monday:
                                    for (int j = 0; j < MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Monday.DayGroupId)
                                        {
                                            ScheduleRepoDayGroupTemp = MainWindowRef.SchedulerRepo.DayGroup[j];
                                            return ScheduleRepoDayGroupTemp;
                                        }
                                    }
                                    break;
                                case Repository.RepoConfig.DayEnum.Tuesday:
                                    for (int j = 0; j < MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Tuesday.DayGroupId)
                                        {
                                            ScheduleRepoDayGroupTemp = MainWindowRef.SchedulerRepo.DayGroup[j];
                                            return ScheduleRepoDayGroupTemp;
                                        }
                                    }
                                    break;
                                case Repository.RepoConfig.DayEnum.Wednesday:
                                    for (int j = 0; j < MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Wednesday.DayGroupId)
                                        {
                                            ScheduleRepoDayGroupTemp = MainWindowRef.SchedulerRepo.DayGroup[j];
                                            return ScheduleRepoDayGroupTemp;
                                        }
                                    }
                                    break;
                                case Repository.RepoConfig.DayEnum.Thursday:
                                    for (int j = 0; j < MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Thursday.DayGroupId)
                                        {
                                            ScheduleRepoDayGroupTemp = MainWindowRef.SchedulerRepo.DayGroup[j];
                                            return ScheduleRepoDayGroupTemp;
                                        }
                                    }

                                    break;
                                case Repository.RepoConfig.DayEnum.Friday:
                                    for (int j = 0; j < MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Friday.DayGroupId)
                                        {
                                            ScheduleRepoDayGroupTemp = MainWindowRef.SchedulerRepo.DayGroup[j];
                                            return ScheduleRepoDayGroupTemp;
                                        }
                                    }
                                    break;
                                case Repository.RepoConfig.DayEnum.Saturday:
                                    for (int j = 0; j < MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Saturday.DayGroupId)
                                        {
                                            ScheduleRepoDayGroupTemp = MainWindowRef.SchedulerRepo.DayGroup[j];
                                            return ScheduleRepoDayGroupTemp;
                                        }
                                    }
                                    break;
                                // Reached for any DaySchedule_Day value not handled by the seven
                                // cases above; the alert is shown and this schedule yields no
                                // result.
                                default:
                                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Unknown Day: " + schedulerRepo_Schedule_TagData.DaySchedule_Day.ToString(),
                                        "Error", PromptAlertWindowButtonEnum.Continue);
                                    break;
                            }
                            break;

                        // Same day-by-day lookup as week 0, but reading the DaySchedule_Week2
                        // block.
                        case 1:

                            switch (schedulerRepo_Schedule_TagData.DaySchedule_Day)
                            {
                                case Repository.RepoConfig.DayEnum.Sunday:
                                    for (int j = 0; j < MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Sunday.DayGroupId)
                                        {
                                            ScheduleRepoDayGroupTemp = MainWindowRef.SchedulerRepo.DayGroup[j];
                                            return ScheduleRepoDayGroupTemp;
                                        }
                                    }
                                    break;
                                case Repository.RepoConfig.DayEnum.Monday:
                                    for (int j = 0; j < MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Monday.DayGroupId)
                                        {
                                            ScheduleRepoDayGroupTemp = MainWindowRef.SchedulerRepo.DayGroup[j];
                                            return ScheduleRepoDayGroupTemp;
                                        }
                                    }
                                    break;
                                case Repository.RepoConfig.DayEnum.Tuesday:
                                    for (int j = 0; j < MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Tuesday.DayGroupId)
                                        {
                                            ScheduleRepoDayGroupTemp = MainWindowRef.SchedulerRepo.DayGroup[j];
                                            return ScheduleRepoDayGroupTemp;
                                        }
                                    }
                                    break;
                                case Repository.RepoConfig.DayEnum.Wednesday:
                                    for (int j = 0; j < MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Wednesday.DayGroupId)
                                        {
                                            ScheduleRepoDayGroupTemp = MainWindowRef.SchedulerRepo.DayGroup[j];
                                            return ScheduleRepoDayGroupTemp;
                                        }
                                    }
                                    break;
                                case Repository.RepoConfig.DayEnum.Thursday:
                                    for (int j = 0; j < MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Thursday.DayGroupId)
                                        {
                                            ScheduleRepoDayGroupTemp = MainWindowRef.SchedulerRepo.DayGroup[j];
                                            return ScheduleRepoDayGroupTemp;
                                        }
                                    }
                                    break;
                                case Repository.RepoConfig.DayEnum.Friday:
                                    for (int j = 0; j < MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Friday.DayGroupId)
                                        {
                                            ScheduleRepoDayGroupTemp = MainWindowRef.SchedulerRepo.DayGroup[j];
                                            return ScheduleRepoDayGroupTemp;
                                        }
                                    }
                                    break;
                                case Repository.RepoConfig.DayEnum.Saturday:
                                    for (int j = 0; j < MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Saturday.DayGroupId)
                                        {
                                            ScheduleRepoDayGroupTemp = MainWindowRef.SchedulerRepo.DayGroup[j];
                                            return ScheduleRepoDayGroupTemp;
                                        }
                                    }
                                    break;
                                default:
                                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Unknown Day: " + schedulerRepo_Schedule_TagData.DaySchedule_Day.ToString(),
                                         "Error", PromptAlertWindowButtonEnum.Continue);
                                    break;
                            }
                            break;

                        // Third week block, read from DaySchedule_Week3.
                        case 2:
                            switch (schedulerRepo_Schedule_TagData.DaySchedule_Day)
                            {
                                case Repository.RepoConfig.DayEnum.Sunday:
                                    for (int j = 0; j < MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Sunday.DayGroupId)
                                        {
                                            ScheduleRepoDayGroupTemp = MainWindowRef.SchedulerRepo.DayGroup[j];
                                            return ScheduleRepoDayGroupTemp;
                                        }
                                    }
                                    break;
                                case Repository.RepoConfig.DayEnum.Monday:
                                    for (int j = 0; j < MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Monday.DayGroupId)
                                        {
                                            ScheduleRepoDayGroupTemp = MainWindowRef.SchedulerRepo.DayGroup[j];
                                            return ScheduleRepoDayGroupTemp;
                                        }
                                    }
                                    break;
                                case Repository.RepoConfig.DayEnum.Tuesday:
                                    for (int j = 0; j < MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Tuesday.DayGroupId)
                                        {
                                            ScheduleRepoDayGroupTemp = MainWindowRef.SchedulerRepo.DayGroup[j];
                                            return ScheduleRepoDayGroupTemp;
                                        }
                                    }
                                    break;
                                case Repository.RepoConfig.DayEnum.Wednesday:
                                    for (int j = 0; j < MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Wednesday.DayGroupId)
                                        {
                                            ScheduleRepoDayGroupTemp = MainWindowRef.SchedulerRepo.DayGroup[j];
                                            return ScheduleRepoDayGroupTemp;
                                        }
                                    }
                                    break;
                                case Repository.RepoConfig.DayEnum.Thursday:
                                    for (int j = 0; j < MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Thursday.DayGroupId)
                                        {
                                            ScheduleRepoDayGroupTemp = MainWindowRef.SchedulerRepo.DayGroup[j];
                                            return ScheduleRepoDayGroupTemp;
                                        }
                                    }
                                    break;
                                case Repository.RepoConfig.DayEnum.Friday:
                                    for (int j = 0; j < MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Friday.DayGroupId)
                                        {
                                            ScheduleRepoDayGroupTemp = MainWindowRef.SchedulerRepo.DayGroup[j];
                                            return ScheduleRepoDayGroupTemp;
                                        }
                                    }
                                    break;
                                case Repository.RepoConfig.DayEnum.Saturday:
                                    for (int j = 0; j < MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Saturday.DayGroupId)
                                        {
                                            ScheduleRepoDayGroupTemp = MainWindowRef.SchedulerRepo.DayGroup[j];
                                            return ScheduleRepoDayGroupTemp;
                                        }
                                    }
                                    break;
                                default:
                                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Unknown Day: " + schedulerRepo_Schedule_TagData.DaySchedule_Day.ToString(),
                                        "Error", PromptAlertWindowButtonEnum.Continue);
                                    break;
                            }
                            break;

                        // Fourth and last week block, DaySchedule_Week4; week numbers above 3 or
                        // below 0 fall to the default branch below.
                        case 3:
                            switch (schedulerRepo_Schedule_TagData.DaySchedule_Day)
                            {
                                case Repository.RepoConfig.DayEnum.Sunday:
                                    for (int j = 0; j < MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Sunday.DayGroupId)
                                        {
                                            ScheduleRepoDayGroupTemp = MainWindowRef.SchedulerRepo.DayGroup[j];
                                            return ScheduleRepoDayGroupTemp;
                                        }
                                    }
                                    break;
                                case Repository.RepoConfig.DayEnum.Monday:
                                    for (int j = 0; j < MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Monday.DayGroupId)
                                        {
                                            ScheduleRepoDayGroupTemp = MainWindowRef.SchedulerRepo.DayGroup[j];
                                            return ScheduleRepoDayGroupTemp;
                                        }
                                    }
                                    break;
                                case Repository.RepoConfig.DayEnum.Tuesday:
                                    for (int j = 0; j < MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Tuesday.DayGroupId)
                                        {
                                            ScheduleRepoDayGroupTemp = MainWindowRef.SchedulerRepo.DayGroup[j];
                                            return ScheduleRepoDayGroupTemp;
                                        }
                                    }
                                    break;
                                case Repository.RepoConfig.DayEnum.Wednesday:
                                    for (int j = 0; j < MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Wednesday.DayGroupId)
                                        {
                                            ScheduleRepoDayGroupTemp = MainWindowRef.SchedulerRepo.DayGroup[j];
                                            return ScheduleRepoDayGroupTemp;
                                        }
                                    }
                                    break;
                                case Repository.RepoConfig.DayEnum.Thursday:
                                    for (int j = 0; j < MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Thursday.DayGroupId)
                                        {
                                            ScheduleRepoDayGroupTemp = MainWindowRef.SchedulerRepo.DayGroup[j];
                                            return ScheduleRepoDayGroupTemp;
                                        }
                                    }
                                    break;
                                case Repository.RepoConfig.DayEnum.Friday:
                                    for (int j = 0; j < MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Friday.DayGroupId)
                                        {
                                            ScheduleRepoDayGroupTemp = MainWindowRef.SchedulerRepo.DayGroup[j];
                                            return ScheduleRepoDayGroupTemp;
                                        }
                                    }
                                    break;
                                case Repository.RepoConfig.DayEnum.Saturday:
                                    for (int j = 0; j < MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Saturday.DayGroupId)
                                        {
                                            ScheduleRepoDayGroupTemp = MainWindowRef.SchedulerRepo.DayGroup[j];
                                            return ScheduleRepoDayGroupTemp;
                                        }
                                    }
                                    break;
                                default:
                                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Unknown Day: " + schedulerRepo_Schedule_TagData.DaySchedule_Day.ToString(),
                                        "Error", PromptAlertWindowButtonEnum.Continue);
                                    break;
                            }
                            break;

                        default:
                            // The alert text includes the raw week number, so a value such as 4 or
                            // -1 is visible to the user.
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Unknown Week: " + schedulerRepo_Schedule_TagData.DaySchedule_WeekNumber.ToString(),
                                "Error", PromptAlertWindowButtonEnum.Continue);
                            break;
                    }
                }
            }

            // Reached when no schedule has the tag's id, when its slot names a group id that is
            // not present, or after an unknown week or day alert; in all these cases the result is
            // the empty group made at the start.
            return ScheduleRepoDayGroupTemp;
        }

        /// <summary>
        /// Finds the base appointment that shares a schedule slot with the given tag. It walks
        /// calendarModelBinding.Appointments in order and returns the first one whose tag has the
        /// same DaySchedule_Id, DaySchedule_WeekNumber and DaySchedule_Day and an
        /// Alternate_DayGroup_Id of 0. Returns null when no such appointment exists. Start time is
        /// not compared, so if several base appointments share a slot, the first in the collection
        /// is returned.
        /// </summary>
        public DevComponents.WpfSchedule.Model.Appointment Helpers_GetRootAppointmentOfSelectedAlternateAppointment(Repository.RepoConfig.SchedulerRepo_Schedule_TagData schedulerRepo_Schedule_TagData)
        {
            DevComponents.WpfSchedule.Model.Appointment AppointmentTemp = null;

            for (int i = 0; i < calendarModelBinding.Appointments.Count; i++)
            {
                // Every appointment's Tag must hold a SchedulerRepo_Schedule_TagData; the direct
                // cast throws InvalidCastException for any other type.
                Repository.RepoConfig.SchedulerRepo_Schedule_TagData tagDataTemp = (Repository.RepoConfig.SchedulerRepo_Schedule_TagData)calendarModelBinding.Appointments[i].Tag;

                // The tag argument must be non-null whenever at least one appointment exists,
                // because its members are read here on the first pass.
                if (tagDataTemp.DaySchedule_Id == schedulerRepo_Schedule_TagData.DaySchedule_Id &&
                   tagDataTemp.DaySchedule_WeekNumber == schedulerRepo_Schedule_TagData.DaySchedule_WeekNumber &&
                   tagDataTemp.DaySchedule_Day == schedulerRepo_Schedule_TagData.DaySchedule_Day &&
                   tagDataTemp.Alternate_DayGroup_Id == 0)
                {
                    AppointmentTemp = calendarModelBinding.Appointments[i];
                    // Stops at the first match; later appointments in the collection are not
                    // examined.
                    break;
                }
            }

            return AppointmentTemp;
        }

        /// <summary>
        /// Returns the base appointment, meaning one with Alternate_DayGroup_Id of 0, of a day
        /// schedule that starts exactly at the given moment, or null if there is none. DateTime
        /// equality compares ticks, so the start time must match to the tick. A time one second
        /// off, or the same clock time on another date, misses. Week and day are not compared; the
        /// start time alone pins the occurrence.
        /// </summary>
        public DevComponents.WpfSchedule.Model.Appointment Helpers_GetOriginalAppointmentBasedOnDateAndDayScheduleID(DateTime dateTime, long dayScheduleID)
        {
            DevComponents.WpfSchedule.Model.Appointment OriginalAppointment = null;

            for (int i = 0; i < calendarModelBinding.Appointments.Count; i++)
            {
                // The start-time check runs first, so only appointments at this moment have their
                // Tag cast and read.
                if (calendarModelBinding.Appointments[i].StartTime == dateTime)
                {
                    Repository.RepoConfig.SchedulerRepo_Schedule_TagData tagData = (Repository.RepoConfig.SchedulerRepo_Schedule_TagData)calendarModelBinding.Appointments[i].Tag;

                    // Both the schedule id and a zero alternate id are required; an alternate
                    // appointment at the same time and schedule is skipped.
                    if (tagData.DaySchedule_Id == dayScheduleID &&
                       tagData.Alternate_DayGroup_Id == 0)
                    {
                        OriginalAppointment = calendarModelBinding.Appointments[i];
                        break;
                    }
                }
            }

            return OriginalAppointment;
        }

        /// <summary>
        /// Runs the same scan as the previous method, but keeps appointments whose
        /// Alternate_DayGroup_Id is non-zero. It returns the first alternate appointment of the
        /// given day schedule at exactly that start time, or null. Unlike the tag-data overload of
        /// the same name, it selects by start time and does not look at week number or day.
        /// </summary>
        public DevComponents.WpfSchedule.Model.Appointment Helpers_GetRootAppointmentOfSelectedAlternateAppointment(DateTime dateTime, long dayScheduleID)
        {
            DevComponents.WpfSchedule.Model.Appointment AppointmentTemp = null;

            for (int i = 0; i < calendarModelBinding.Appointments.Count; i++)
            {
                if (calendarModelBinding.Appointments[i].StartTime == dateTime)
                {
                    Repository.RepoConfig.SchedulerRepo_Schedule_TagData tagData = (Repository.RepoConfig.SchedulerRepo_Schedule_TagData)calendarModelBinding.Appointments[i].Tag;

                    // Any non-zero alternate id is accepted, so when several alternates share the
                    // start time and schedule, the first in collection order is returned.
                    if (tagData.DaySchedule_Id == dayScheduleID &&
                       tagData.Alternate_DayGroup_Id != 0)
                    {
                        AppointmentTemp = calendarModelBinding.Appointments[i];
                        break;
                    }
                }
            }

            return AppointmentTemp;
        }

        /// <summary>
        /// Shows or hides the repository-changed warning. Hidden, not Collapsed, is used to turn it
        /// off, so the text box keeps its space in the layout and neighbouring controls do not
        /// shift as the warning toggles.
        /// </summary>
        public void Helper_ShowSaveWarningThatRepositoryHasChanged(bool showFlag)
        {
            if (showFlag)
            {
                textBox_RepositoryChangedWarning.Visibility = Visibility.Visible;
            }
            else
            {
                textBox_RepositoryChangedWarning.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Starts the periodic refresh of the date and time labels. The DispatcherTimer is created
        /// once and reused, and its ticks run on the window's dispatcher thread, which lets the
        /// handler write label content directly. Each call adds another Tick subscription, so calls
        /// must alternate with Helper_StopLocalTimeUpdateTimer; two starts in a row would run the
        /// update twice per tick.
        /// </summary>
        private void Helper_StartLocalTimeUpdateTimer()
        {
            if (timeticker == null)
            {
                timeticker = new System.Windows.Threading.DispatcherTimer();
            }

            // At 100 ms the labels lag a change in the firmware time value by at most about a
            // tenth of a second, although the seconds field visibly changes only once per second.
            timeticker.Interval = TimeSpan.FromMilliseconds(100);
            timeticker.Tick += Helper_WindowTimerTasks;
            timeticker.Start();
        }

        /// <summary>
        /// Detaches the tick handler and stops the timer, keeping the instance so a later start
        /// reuses it. Calling this before any start does nothing, because the timer is still null.
        /// </summary>
        private void Helper_StopLocalTimeUpdateTimer()
        {
            if (timeticker == null)
            {
                return;
            }

            // Removing the handler pairs with the single += in the start method; removing a
            // handler that is not attached does nothing, so an extra stop leaves the timer
            // stopped.
            timeticker.Tick -= Helper_WindowTimerTasks;
            timeticker.Stop();
        }

        /// <summary>
        /// Tick handler; the only periodic work the timer performs is the label refresh below.
        /// </summary>
        private void Helper_WindowTimerTasks(object sender, EventArgs e)
        {
            Helper_UpdateSystemDateTimeLocally();
        }

        /// <summary>
        /// Formats the firmware time held in Helpers.Helper_DateTimeHandler.dateTime_Firmware
        /// without contacting the device. The date uses a two-digit day, the current culture's
        /// abbreviated month name and a four-digit year. The time uses a 12-hour clock with spaced
        /// separators and the AM/PM designator, so 14:05:09 shows as 02 : 05 : 09 PM in an English
        /// culture.
        /// </summary>
        private void Helper_UpdateSystemDateTimeLocally()
        {
            label_System_date.Content = Helpers.Helper_DateTimeHandler.dateTime_Firmware.ToString("dd MMM yyyy");
            label_System_time.Content = Helpers.Helper_DateTimeHandler.dateTime_Firmware.ToString("hh : mm : ss tt");
        }

        /// <summary>
        /// Reads the device clock information and shows it, only when the main window is not in
        /// offline mode; in offline mode the labels are left as they are. Unlike the timer path,
        /// this calls the repository first, so the labels show values from the helper getters after
        /// the device read.
        /// </summary>
        private void Helper_SyncUIWithFirmwareTime()
        {
            if (MainWindowRef.OfflineModeFlag == false)
            {
                //Refresh the RTC information from the device
                Repository.RepoManagement.GetDeviceRtcRepo();

                label_System_date.Content = Helpers.Helper_DateTimeHandler.Helper_GetFirmwareDate();
                label_System_time.Content = Helpers.Helper_DateTimeHandler.Helper_GetFirmwareTime("12");
            }
        }

        /// <summary>
        /// Rewrites an iCalendar file in place, moving recurrence end (UNTIL) and exception
        /// (EXDATE) timestamps by the offset between the configured local and UTC times. Nothing
        /// changes until the product id line naming iCal 1.1 appears. That line is rewritten to 1.2
        /// and every later line is processed, so lines before it are copied unchanged. Because the
        /// written file carries the 1.2 marker, running this again on the same file leaves it
        /// untouched. Errors are written to the console and not rethrown, so a caller cannot tell
        /// from the method whether the file was changed.
        /// </summary>
        private void Helper_FixBug_RRULEAndEXDATESetToLocalTime(string icsFilePath)
        {
            try
            {
                // A missing file is reported on the console and left alone.
                if (File.Exists(icsFilePath) == false)
                {
                    Console.WriteLine($"ICS file does not exist");
                    return;
                }

                // Set once the 1.1 product id line is seen; it gates both the per-line rewriting
                // and the final write-back.
                Boolean updatedFlag = false;
                String line = String.Empty;

                // The whole file is read into memory first, because the same path is overwritten
                // afterwards.
                StreamReader sr = new StreamReader(new FileStream(icsFilePath, FileMode.Open, FileAccess.Read), Encoding.UTF8);
                ObservableCollection<string> lines = new ObservableCollection<string>();

                // Start and end of the current event, filled in by the DTSTART and DTEND parses
                // below and used to align task EXDATE and UNTIL times.
                DateTime DateTimeStart = DateTime.Now;
                DateTime DateTimeEnd = DateTime.Now;

                // The configuration stores the same moment as UTC ticks and as local ticks; their
                // difference is the local offset applied to every shifted value.
                DateTime GmtTime = new DateTime(MainWindowRef.SchedulerRepo.Configuration.DateTime_Ticks_UTC);
                DateTime LocalTime = new DateTime(MainWindowRef.SchedulerRepo.Configuration.DateTime_Ticks_Local);

                // Worked example: local ticks two hours ahead of the UTC ticks give an offset of
                // +120 minutes; when local is behind UTC, the offset is negative and values move
                // earlier.
                var currentOffset = LocalTime - GmtTime;

                // appointmentFlag is true between BEGIN:VEVENT and END:VEVENT. typeFlag records
                // whether this event's X-ALBENO-TYPE line has been seen, and dayScheduleFlag
                // records which kind it named. startTimeFlag and endTimeFlag record whether
                // DTSTART and DTEND were parsed in this event.
                Boolean appointmentFlag = false;

                Boolean dayScheduleFlag = false;
                Boolean typeFlag = false;

                Boolean endTimeFlag = false;
                Boolean startTimeFlag = false;

                // Each line is echoed to the console, possibly rewritten, and added to the list in
                // its original order; no line is dropped, so the output has the same number of
                // lines.
                while ((line = sr.ReadLine()) != null)
                {
                    Console.WriteLine(line);
                    if (line.Contains("PRODID:-//DotNetBar\\, Inc//iCal 1.1//EN"))
                    {
                        updatedFlag = true;
                        line = "PRODID:-//DotNetBar\\, Inc//iCal 1.2//EN";
                    }

                    if (updatedFlag)
                    {
                        try
                        {
                            // BEGIN resets the per-event flags so times from one event never carry
                            // into the next. dayScheduleFlag is not reset, but typeFlag being
                            // false keeps it unused until this event's type line appears.
                            if (line.Contains("BEGIN:VEVENT"))
                            {
                                appointmentFlag = true;
                                typeFlag = false;
                                endTimeFlag = false;
                                startTimeFlag = false;
                            }
                            else if (line.Contains("END:VEVENT"))
                            {
                                // The END line is added unchanged, because appointmentFlag is
                                // already false when it is checked below.
                                appointmentFlag = false;
                            }

                            if (appointmentFlag)
                            {

                                // The type line decides the branch for the rest of the event.
                                // Lines that come before it in an event, including DTSTART or
                                // DTEND, are not inspected, so their values are not captured.
                                if (line.Contains("X-ALBENO-TYPE:Day Schedule"))
                                {
                                    dayScheduleFlag = true;
                                    typeFlag = true;
                                }
                                else if (line.Contains("X-ALBENO-TYPE:Task") || line.Contains("X-ALBENO-TYPE:TaskGroup"))
                                {
                                    dayScheduleFlag = false;
                                    typeFlag = true;
                                }

                                if (typeFlag)
                                {

                                    // Day schedule events: UNTIL and EXDATE are shifted by the
                                    // offset and then truncated to midnight of the resulting day.
                                    if (dayScheduleFlag)
                                    {
                                        if (line.Contains("RRULE") && line.Contains("UNTIL"))
                                        {
                                            // Everything after the last UNTIL= is taken as the
                                            // timestamp; if further rule parts follow it, the
                                            // exact parse fails and the line stays as it was.
                                            var DateTimeUntilString = line.Substring(line.LastIndexOf("UNTIL=") + 6);
                                            DateTime DateTimeUntil = DateTime.Now;
                                            // The format expects yyyyMMdd, a literal t, HHmmss and
                                            // a literal z; the backslashes make t and z literal
                                            // characters rather than format specifiers.
                                            if (DateTime.TryParseExact(DateTimeUntilString, @"yyyyMMdd\tHHmmss\z", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTimeUntil) == true)
                                            {
                                                // Example: an UNTIL of 23:00 with a +120 minute
                                                // offset becomes 01:00 the following day and is then
                                                // truncated to 00:00 of that day. With a -120 minute
                                                // offset, 01:00 becomes 23:00 the day before and
                                                // truncates to 00:00 of that earlier day.
                                                var DateTimeUTNTILAdjuested = DateTimeUntil.AddMinutes(currentOffset.TotalMinutes);
                                                DateTimeUTNTILAdjuested = new DateTime(DateTimeUTNTILAdjuested.Year, DateTimeUTNTILAdjuested.Month, DateTimeUTNTILAdjuested.Day, 0, 0, 0);
                                                // The prefix up to and including UNTIL= is kept so
                                                // the rule parts before it survive, and the new
                                                // value is written in the same format it was read
                                                // in.
                                                line = line.Substring(0, line.LastIndexOf("UNTIL=") + 6) + DateTimeUTNTILAdjuested.ToString(@"yyyyMMdd\tHHmmss\z");
                                            }
                                        }
                                        else if (line.Contains("EXDATE"))
                                        {
                                            // Removing the EXDATE: prefix leaves only the value.
                                            // Forms with parameters or comma-separated lists do
                                            // not match the exact format, so such lines are kept
                                            // unchanged.
                                            var DateTimeEXDATEString = line.Replace("EXDATE:", "");
                                            DateTime DateTimeEXDATE = DateTime.Now;
                                            if (DateTime.TryParseExact(DateTimeEXDATEString, @"yyyyMMdd\tHHmmss\z", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTimeEXDATE) == true)
                                            {
                                                var DateTimeEXDATEAdjuested = DateTimeEXDATE.AddMinutes(currentOffset.TotalMinutes);
                                                DateTimeEXDATEAdjuested = new DateTime(DateTimeEXDATEAdjuested.Year, DateTimeEXDATEAdjuested.Month, DateTimeEXDATEAdjuested.Day, 0, 0, 0);
                                                line = "EXDATE:" + DateTimeEXDATEAdjuested.ToString(@"yyyyMMdd\tHHmmss\z");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Task and task group events: DTEND and DTSTART are only
                                        // read and remembered, not rewritten. They must appear
                                        // after the type line and before RRULE and EXDATE in the
                                        // event for the alignment below to apply.
                                        if (line.Contains("DTEND"))
                                        {
                                            var DateTimeEndString = line.Replace("DTEND:", "");
                                            // On a failed parse TryParseExact leaves DateTimeEnd
                                            // at DateTime.MinValue, but endTimeFlag stays false,
                                            // so that value is never used.
                                            if (DateTime.TryParseExact(DateTimeEndString, @"yyyyMMdd\tHHmmss\z", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTimeEnd) == true)
                                            {
                                                endTimeFlag = true;
                                            }
                                        }
                                        else if (line.Contains("DTSTART"))
                                        {
                                            var DateTimeStartString = line.Replace("DTSTART:", "");
                                            if (DateTime.TryParseExact(DateTimeStartString, @"yyyyMMdd\tHHmmss\z", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTimeStart) == true)
                                            {
                                                startTimeFlag = true;
                                            }
                                        }
                                        else if (line.Contains("RRULE") && line.Contains("UNTIL"))
                                        {
                                            // Same extraction as in the day schedule branch: the
                                            // text after the last UNTIL= must be exactly one
                                            // timestamp.
                                            var DateTimeUntilString = line.Substring(line.LastIndexOf("UNTIL=") + 6);
                                            DateTime DateTimeUntil = DateTime.Now;
                                            if (DateTime.TryParseExact(DateTimeUntilString, @"yyyyMMdd\tHHmmss\z", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTimeUntil) == true)
                                            {
                                                // After shifting, the time of day is replaced by
                                                // DTEND's time as read, with no offset applied,
                                                // whenever hour or minute differ. Example: a DTEND
                                                // of 10:30 and an UNTIL that shifts to 10:00 becomes
                                                // the same date at 10:30, taking DTEND's seconds.
                                                // The date part always comes from the shifted UNTIL.
                                                var DateTimeUTNTILAdjuested = DateTimeUntil.AddMinutes(currentOffset.TotalMinutes);
                                                if (endTimeFlag)
                                                {
                                                    if ((DateTimeUTNTILAdjuested.Hour != DateTimeEnd.Hour) || (DateTimeUTNTILAdjuested.Minute != DateTimeEnd.Minute))
                                                    {
                                                        DateTimeUTNTILAdjuested = new DateTime(DateTimeUTNTILAdjuested.Year, DateTimeUTNTILAdjuested.Month, DateTimeUTNTILAdjuested.Day, DateTimeEnd.Hour, DateTimeEnd.Minute, DateTimeEnd.Second);
                                                    }
                                                }
                                                line = line.Substring(0, line.LastIndexOf("UNTIL=") + 6) + DateTimeUTNTILAdjuested.ToString(@"yyyyMMdd\tHHmmss\z");
                                            }
                                        }
                                        else if (line.Contains("EXDATE"))
                                        {
                                            // As in the day schedule branch, only a bare
                                            // single-value EXDATE line parses; anything else is
                                            // kept as it was.
                                            var DateTimeEXDATEString = line.Replace("EXDATE:", "");
                                            DateTime DateTimeEXDATE = DateTime.Now;
                                            if (DateTime.TryParseExact(DateTimeEXDATEString, @"yyyyMMdd\tHHmmss\z", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTimeEXDATE) == true)
                                            {
                                                // The shifted exception takes DTSTART's time of day,
                                                // read without the offset, whenever hour or minute
                                                // differ. Its date stays that of the shifted value.
                                                var DateTimeEXDATEAdjuested = DateTimeEXDATE.AddMinutes(currentOffset.TotalMinutes);
                                                // Without a parsed DTSTART in this event, the
                                                // shifted value is written as it is, keeping its
                                                // shifted time of day.
                                                if (startTimeFlag)
                                                {
                                                    if ((DateTimeEXDATEAdjuested.Hour != DateTimeStart.Hour) || (DateTimeEXDATEAdjuested.Minute != DateTimeStart.Minute))
                                                    {
                                                        DateTimeEXDATEAdjuested = new DateTime(DateTimeEXDATEAdjuested.Year, DateTimeEXDATEAdjuested.Month, DateTimeEXDATEAdjuested.Day, DateTimeStart.Hour, DateTimeStart.Minute, DateTimeStart.Second);
                                                    }
                                                }
                                                line = "EXDATE:" + DateTimeEXDATEAdjuested.ToString(@"yyyyMMdd\tHHmmss\z");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // A line that throws during processing is logged and kept, because the
                            // line variable is only reassigned after a value has been computed;
                            // processing continues with the next line.
                            Console.WriteLine($@"Error processing line: {line}");
                        }
                    }
                    // Every line, changed or not, is kept; lines before the marker and lines
                    // outside events pass through untouched.
                    lines.Add(line);
                }
                // The reader must be closed before writing, because its stream is still open on
                // the same path.
                sr.Close();

                // Only files that contained the 1.1 marker are written; any other file is left
                // byte-for-byte as it was.
                if (updatedFlag)
                {
                    // StreamWriter with a path truncates and overwrites the file, writing the
                    // collected lines as UTF-8. Each line ends with the platform newline, so the
                    // original line endings are not preserved.
                    using (StreamWriter writer = new StreamWriter(icsFilePath))
                    {
                        foreach (String lineTemp in lines)
                        {
                            writer.WriteLine(lineTemp);
                        }
                        writer.Close();
                    }
                }


            }
            catch (Exception ex)
            {
                // Any failure, including file access errors, lands here; the method does not
                // rethrow.
                Console.WriteLine($@"Failed in Helper_FixBug_RRULEAndEXDATESetToLocalTime. Error is: {ex.Message.ToString()}");
            }
            // Printed in every case, whether the file was changed, left alone or an error
            // occurred.
            Console.WriteLine($@"Done");
        }
    }
}
