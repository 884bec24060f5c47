/*
 * Builds the right-click menu for calendar appointments and carries out its commands: edit,
 * delete, and switching a day schedule to another day group. Helper_RebuildContextMenu refills the
 * shared "AppointmentContextMenu" resource each time it runs, and adds a day-group submenu only
 * when the first selected appointment is a day schedule. One routed Click handler on the whole
 * menu sends Edit and Delete by header text, while each day-group item has its own Click handler
 * that either reverts an alternate to its original group or builds a new alternate pair and stores
 * it in the repository. Every path reads calendarView.SelectedAppointments[0] and
 * MainWindowRef.SchedulerRepo as shared state, so a selection must exist when these handlers run.
 */
using DevComponents.WpfSchedule.Model;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using RallaRex.Helpers;
using static RallaRex.Repository.RepoConfig;
using RallaRex.Scheduler;

namespace RallaRex
{
    /// <summary>
    /// Interaction logic for Scheduler.xaml
    /// </summary>
    public partial class SchedulerWindow : Window
    {
        public void Helper_RebuildContextMenu()
        {
            // The menu is one resource object reused on every rebuild, so Clear is needed to drop
            // the items from the previous build before new ones are added.
            ContextMenu currentcontextmenu = this.Resources["AppointmentContextMenu"] as ContextMenu;
            currentcontextmenu.Items.Clear();
            // Edit and Delete items get no Click handler of their own; their clicks bubble up to
            // the handler attached to the whole menu at the end of this method.
            MenuItem editmenu = new MenuItem();
            editmenu.Header = "Edit Schedule";
            editmenu.Icon = new Image { Source = new BitmapImage(new Uri(@"../Resources/scheduler-edit-icon.png", UriKind.Relative)) };
            currentcontextmenu.Items.Add(editmenu);

            MenuItem deletemenu = new MenuItem();
            deletemenu.Header = "Delete Schedule";
            deletemenu.Icon = new Image { Source = new BitmapImage(new Uri(@"../Resources/scheduler-delete-icon.png", UriKind.Relative)) };

            currentcontextmenu.Items.Add(deletemenu);

            // Add Alternate Day Schedule if selected object is day
            if (calendarView.SelectedAppointments.Count > 0)
            {
                // Only the first selected appointment is checked. Alternates built by
                // Helper_CreateAlternateDayScheduleAppointmentFromCurrentlySelectedAppointment use
                // the same "Day Schedule" type, so they also get the submenu and can be switched
                // again.
                if (calendarView.SelectedAppointments[0].Appointment.AlbeNoType == "Day Schedule")
                {
                    MenuItem alterdaygroupmenu = new MenuItem();
                    alterdaygroupmenu.Header = "Switch Day Group";
                    alterdaygroupmenu.Icon = new Image { Source = new BitmapImage(new Uri(@"../Resources/scheduler-day-icon.png", UriKind.Relative)) };

                    // The submenu is rebuilt from the repository's current day-group list, so
                    // groups added or removed since the last rebuild show up the next time the
                    // menu opens.
                    if (MainWindowRef.SchedulerRepo.DayGroup.Count > 0)
                    {
                        for (int i = 0; i < MainWindowRef.SchedulerRepo.DayGroup.Count; i++)
                        {
                            // The Tag holds the day-group object itself, so the click handler can
                            // read the chosen group from the sender without searching by name.
                            MenuItem menuitem = new MenuItem()
                            {
                                Header = MainWindowRef.SchedulerRepo.DayGroup[i].DayGroup_Name,
                                Tag = MainWindowRef.SchedulerRepo.DayGroup[i],
                            };
                            menuitem.Click += Button_ContextMenu_AlternateDayGroup_Clicked;
                            alterdaygroupmenu.Items.Add(menuitem);
                        }
                    }
                    else
                    {
                        // A plain string item is wrapped in a generated MenuItem whose Header is
                        // this text. A click on it bubbles to CalendarView_ContextMenu_Clicked,
                        // which matches this text and does nothing.
                        alterdaygroupmenu.Items.Add("No Day Groups Programmed");
                    }

                    currentcontextmenu.Items.Add(alterdaygroupmenu);
                }
            }

            // Assign Event Handeler
            currentcontextmenu.RemoveHandler(MenuItem.ClickEvent, new RoutedEventHandler(CalendarView_ContextMenu_Clicked));
            // The handler is removed just before it is added, so repeated rebuilds attach it only
            // once; removal with a new delegate works because delegates with the same target and
            // method compare equal.
            currentcontextmenu.AddHandler(MenuItem.ClickEvent, new RoutedEventHandler(CalendarView_ContextMenu_Clicked));
        }

        /// <summary>
        /// Receives every MenuItem Click that bubbles up through the context menu, including clicks
        /// on day-group submenu items. It matches substrings of the clicked item's Header, so any
        /// header containing "Edit" or "Delete" takes those branches. It calls the handlers with
        /// null arguments because they read only the current selection.
        /// </summary>
        public void CalendarView_ContextMenu_Clicked(object sender, RoutedEventArgs e)
        {
            // OriginalSource is the MenuItem that was actually clicked, not the menu, so its
            // Header is the text of the chosen item.
            string sourcetag = e.OriginalSource.GetPropertyValue("Header").ToString();

            if (sourcetag.Contains("Edit") == true)
            {
                Button_ContextMenu_EditSelectedSchedule_Clicked(null, null);
            }
            else if (sourcetag.Contains("Delete") == true)
            {
                Button_ContextMenu_DeleteSelectedSchedule_Clicked(null, null);
            }
            else if (sourcetag.Contains("No Day Groups Programmed") == true)
            {
                return;
            }
        }

        /// <summary>
        /// Builds two matching copies of a one-day alternate day-schedule entry for the chosen
        /// group: an Appointment for the calendar and a SchedulerRepo_AlternateAppointment for the
        /// repository. Both are returned together in a SchedulerRepo_AppointmentSet. It needs a
        /// current selection whose Tag is a SchedulerRepo_Schedule_TagData, and it leaves the
        /// calendar and the repository unchanged.
        /// </summary>
        public SchedulerRepo_AppointmentSet Helper_CreateAlternateDayScheduleAppointmentFromCurrentlySelectedAppointment(SchedulerRepo_DayGroup daygroupReference)
        {
            // Reference to the selected appointment
            Appointment referenceappointment = calendarView.SelectedAppointments[0].Appointment;

            // Generate new appointment based on reference appointment
            Appointment alternatedaygroup = new Appointment();

            // The image follows the position of the matching day schedule in the repository list.
            // For example, a match at index 2 gives "images/Day3.png". With no match, ImageSource
            // keeps its default.
            for (int i = 0; i < MainWindowRef.SchedulerRepo.DaySchedule.Count; i++)
            {
                if (MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Id == (referenceappointment.Tag as SchedulerRepo_Schedule_TagData).DaySchedule_Id)
                {
                    alternatedaygroup.ImageSource = "images/Day" + (i + 1) + ".png";
                    break;
                }
            }

            alternatedaygroup.AlbeNoType = "Day Schedule";
            alternatedaygroup.AlbeNoTaskName = "Day Group";
            alternatedaygroup.AlbeNoDayName = daygroupReference.DayGroup_Name;
            alternatedaygroup.Subject = daygroupReference.DayGroup_Name;
            alternatedaygroup.Description = "Switched Day Group - " + daygroupReference.DayGroup_Name;
            // The calendar category color is the group's hex color turned into text, and the same
            // value is copied to the repository entry below.
            alternatedaygroup.CategoryColor = daygroupReference.DayGroup_ColorHEX.ToString();

            alternatedaygroup.StartTime = referenceappointment.StartTime;

            // The new entry is locked. It spans exactly one day from the original start, so a
            // start at midnight ends at midnight the next day.
            alternatedaygroup.Locked = true;
            alternatedaygroup.EndTime = alternatedaygroup.StartTime.AddDays(1);

            // Generate new repository tag
            SchedulerRepo_Schedule_TagData repotag = new SchedulerRepo_Schedule_TagData();
            // Schedule identity (task action, day schedule id, week number, day) comes from the
            // selected appointment's tag. These are the fields the repository storage step uses to
            // find the week and day slot.
            repotag.TaskActionType = (referenceappointment.Tag as SchedulerRepo_Schedule_TagData).TaskActionType;
            repotag.DaySchedule_Id = (referenceappointment.Tag as SchedulerRepo_Schedule_TagData).DaySchedule_Id;
            repotag.DaySchedule_WeekNumber = (referenceappointment.Tag as SchedulerRepo_Schedule_TagData).DaySchedule_WeekNumber;
            repotag.DaySchedule_Day = (referenceappointment.Tag as SchedulerRepo_Schedule_TagData).DaySchedule_Day;

            // A non-zero Alternate_DayGroup_Id is what
            // Button_ContextMenu_AlternateDayGroup_Clicked treats as "already switched"; zero
            // means the appointment is still in its original group.
            repotag.Alternate_DayGroup_Id = daygroupReference.DayGroup_Id;
            repotag.ColorHex = daygroupReference.DayGroup_ColorHEX;
            // The color name is derived from the group's hex value through Helper_Utils.
            repotag.ColorString = Helper_Utils.Color_GetColorStringFromHexColor(repotag.ColorHex);

            // Assign tag to alternate day group
            alternatedaygroup.Tag = repotag;

            // The repository entry copies each display field from the calendar appointment, so
            // both copies show the same subject, color, image and time span.
            SchedulerRepo_AlternateAppointment alternateappointmentrepo = new SchedulerRepo_AlternateAppointment();
            alternateappointmentrepo.AlbeNoType = alternatedaygroup.AlbeNoType;
            alternateappointmentrepo.AlbeNoTaskName = alternatedaygroup.AlbeNoTaskName;
            alternateappointmentrepo.AlbeNoDayName = alternatedaygroup.AlbeNoDayName;
            alternateappointmentrepo.Subject = alternatedaygroup.Subject;
            alternateappointmentrepo.Description = alternatedaygroup.Description;
            alternateappointmentrepo.CategoryColor = alternatedaygroup.CategoryColor;
            alternateappointmentrepo.ImageSource = alternatedaygroup.ImageSource;
            alternateappointmentrepo.StartTime = alternatedaygroup.StartTime;
            alternateappointmentrepo.EndTime = alternatedaygroup.EndTime;
            // Both copies share this one tag object, so a change made to the tag through either
            // copy is seen by the other.
            alternateappointmentrepo.Tag = repotag;

            SchedulerRepo_AppointmentSet thereturnobject = new SchedulerRepo_AppointmentSet
            {
                alternateAppointment = alternatedaygroup,
                schedulerRepo_AlternateAppointment = alternateappointmentrepo,
            };

            return thereturnobject;
        }

        /// <summary>
        /// For a day schedule, this opens the day-schedule window preselected from the
        /// appointment's tag. An existing window that is still loaded is reused and brought to
        /// front; otherwise a new one is created and shown modally. Any other appointment type
        /// opens the task editor in edit mode. With no selection it shows an alert and stops.
        /// </summary>
        private void Button_ContextMenu_EditSelectedSchedule_Clicked(object sender, RoutedEventArgs e)
        {
            if (calendarView.SelectedAppointments.Count == 0)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("No selection is made. \nPlease select a schedule to be edited.", "Attention", PromptAlertWindowButtonEnum.OK);
                return;
            }

            Appointment selectedAppointmentTemp = calendarView.SelectedAppointments[0].Appointment;

            if (selectedAppointmentTemp.AlbeNoType == "Day Schedule")
            {
                // IsLoaded is false once a window has closed, so a closed window is replaced
                // rather than reused.
                if (SchedulerAddDayScheduleSubWindow == null || SchedulerAddDayScheduleSubWindow.IsLoaded == false)
                {
                    SchedulerAddDayScheduleSubWindow = new SchedulerAddDayScheduleWindow();
                    // The form values are filled and the day schedule is selected before
                    // ShowDialog, because ShowDialog blocks until the window closes.
                    SchedulerAddDayScheduleSubWindow.UpdateFormValues();
                    SchedulerAddDayScheduleSubWindow.Helper_SetSelectedDayScheduleBasedOnSelectedAppointmentTag(calendarView.SelectedAppointments[0].Appointment.Tag as SchedulerRepo_Schedule_TagData);
                    SchedulerAddDayScheduleSubWindow.ShowDialog();
                }
                else
                {
                    SchedulerAddDayScheduleSubWindow.Helper_SetSelectedDayScheduleBasedOnSelectedAppointmentTag(calendarView.SelectedAppointments[0].Appointment.Tag as SchedulerRepo_Schedule_TagData);
                    SchedulerAddDayScheduleSubWindow.Activate();
                }
            }
            else
            {
                // A non-null RootAppointment marks a generated occurrence of a recurring series,
                // so the task editor receives the series root instead of the single occurrence.
                if (selectedAppointmentTemp.RootAppointment != null)
                {
                    selectedAppointmentTemp = selectedAppointmentTemp.RootAppointment;
                }

                // A new editor is created on every call, and the appointment is passed by ref with
                // the edit-existing operation flag.
                SchedulerAddEditTaskScheduleSubWindow = new SchedulerAddEditTaskScheduleWindow(ref selectedAppointmentTemp, Scheduler_TaskOperationEnum.EditExistingTaskSchedule);
                SchedulerAddEditTaskScheduleSubWindow.UpdateFormValues();
                SchedulerAddEditTaskScheduleSubWindow.ShowDialog();
            }
        }

        /// <summary>
        /// Deletes the first selected appointment. A plain one-off task only needs a yes/no prompt
        /// and is removed as an occurrence. Recurring tasks and all other types go through the
        /// delete window, whose Tag returns the choice as "Cancel", "Occurrence" or "Series". With
        /// no selection it returns at once.
        /// </summary>
        public void Button_ContextMenu_DeleteSelectedSchedule_Clicked(object sender, RoutedEventArgs e)
        {
            if (calendarView.SelectedAppointments.Count < 1)
                return;

            Appointment selectedAppointmentTemp = calendarView.SelectedAppointments[0].Appointment;

            // All three conditions must hold: a task, with no recurrence rule, and not an instance
            // of a recurring series. Otherwise the user must choose between occurrence and series.
            if (selectedAppointmentTemp.AlbeNoType == "Task" && selectedAppointmentTemp.Recurrence == null && selectedAppointmentTemp.IsRecurringInstance == false)
            {
                if (MainWindowHelper.Helper_Popup_ShowPromptMessage("Are you sure you wish to delete this task ?", "Attention", PromptPopupWindowButtonEnum.YesNo) == true)
                {
                    Helper_DeleteCurrentlySelectedAppointment(SchedulerWindow.AppointmentRemoveType.Occurrence);
                    return;
                }
            }
            else
            {
                SchedulerDeleteScheduleSubWindow = new SchedulerDeleteScheduleWindow();
                SchedulerDeleteScheduleSubWindow.ShowDialog();

                // A null Tag means the window closed without a choice, which is handled the same
                // way as Cancel.
                if (SchedulerDeleteScheduleSubWindow.Tag == null || SchedulerDeleteScheduleSubWindow.Tag.ToString() == "Cancel")
                    return;

                // The repository-changed warning is raised only on this path and only once a real
                // choice was made, before the removal itself.
                Helper_ShowSaveWarningThatRepositoryHasChanged(true);

                // A Tag value other than the three expected strings changes nothing after the
                // warning.
                if (SchedulerDeleteScheduleSubWindow.Tag.ToString() == "Occurrence")
                {
                    Helper_DeleteCurrentlySelectedAppointment(SchedulerWindow.AppointmentRemoveType.Occurrence);
                    return;
                }
                else if (SchedulerDeleteScheduleSubWindow.Tag.ToString() == "Series")
                {
                    Helper_DeleteCurrentlySelectedAppointment(SchedulerWindow.AppointmentRemoveType.Series);
                    return;
                }
            }
        }

        /// <summary>
        /// Switches the selected day schedule to the day group stored in the clicked item's Tag. A
        /// non-alternate that picks its own group, or an alternate that picks its current alternate
        /// group, does nothing. An alternate that picks its original group is reverted: exclusions
        /// are removed and the original occurrence is shown again or un-skipped, then the alternate
        /// is deleted. Every other case builds a new alternate before deleting the selected
        /// occurrence, because the builder reads the selection, then adds it to the calendar and
        /// the repository. Any exception, including failed casts, ends in an error alert.
        /// </summary>
        private void Button_ContextMenu_AlternateDayGroup_Clicked(object sender, RoutedEventArgs e)
        {
            try
            {
                SchedulerRepo_DayGroup tempDayGroup = (sender as MenuItem).Tag as SchedulerRepo_DayGroup;
                SchedulerRepo_DayGroup appDayGroup = Helper_GetDayGroupFromScheduleTagData(calendarView.SelectedAppointments[0].Appointment.Tag as SchedulerRepo_Schedule_TagData);
                SchedulerRepo_DayGroup oDayGroup = Helper_GetOriginalDayGroupFromScheduleTagData(calendarView.SelectedAppointments[0].Appointment.Tag as SchedulerRepo_Schedule_TagData);
                Appointment curApp = calendarView.SelectedAppointments[0].Appointment;

                // Zero means the selection is still in its original group, so it is compared with
                // the group looked up from its tag. A non-zero value means it is an alternate.
                if ((calendarView.SelectedAppointments[0].Appointment.Tag as SchedulerRepo_Schedule_TagData).Alternate_DayGroup_Id == 0)
                {
                    if (tempDayGroup.DayGroup_Id == appDayGroup.DayGroup_Id)
                        return;
                }
                else
                {
                    if (tempDayGroup.DayGroup_Id == (calendarView.SelectedAppointments[0].Appointment.Tag as SchedulerRepo_Schedule_TagData).Alternate_DayGroup_Id)
                        return;

                    // Picking the original group of an alternate is the revert path.
                    if (tempDayGroup.DayGroup_Id == oDayGroup.DayGroup_Id)
                    {
                        // Remove Exclusion
                        SchedulerHelper.Helpers_RemoveExclusionsFromDayScheduleWeekXDayYByTagData((calendarView.SelectedAppointments[0].Appointment.Tag as SchedulerRepo_Schedule_TagData), curApp);

                        // Get Original Object
                        Appointment originalAppointment = Helpers_GetOriginalAppointmentBasedOnDateAndDayScheduleID(calendarView.SelectedAppointments[0].Appointment.StartTime, (calendarView.SelectedAppointments[0].Appointment.Tag as SchedulerRepo_Schedule_TagData).DaySchedule_Id);

                        // When the original is found but has no recurrence rule, none of the
                        // revert steps run and the code falls through to create a new alternate.
                        if (originalAppointment != null)
                        {
                            if (originalAppointment.Recurrence != null)
                            {
                                // The original recurring appointment is made visible again and
                                // IndependentVisibility is cleared before the selected alternate
                                // is deleted.
                                originalAppointment.Visible = true;
                                originalAppointment.Recurrence.IndependentVisibility = false;
                                Helper_DeleteCurrentlySelectedAppointment(AppointmentRemoveType.Occurrence);
                                return;
                            }
                        }
                        else
                        {
                            // When no original appointment exists for that date, the occurrence
                            // was skipped in the root series, so removing its skip entry restores
                            // it.
                            Appointment rootapp = Helpers_GetRootAppointmentOfSelectedAlternateAppointment(calendarView.SelectedAppointments[0].Appointment.Tag as SchedulerRepo_Schedule_TagData);
                            for (int i = 0; i < rootapp.Recurrence.SkippedRecurrences.Count; i++)
                            {
                                // The stored date is compared with the alternate's full StartTime,
                                // so it matches only when that start falls exactly at midnight.
                                if (rootapp.Recurrence.SkippedRecurrences[i].Date == calendarView.SelectedAppointments[0].Appointment.StartTime)
                                {
                                    rootapp.Recurrence.SkippedRecurrences.Remove(rootapp.Recurrence.SkippedRecurrences[i].Date);
                                    // The loop breaks right after Remove, so the index shift
                                    // caused by the removal never affects the iteration.
                                    break;
                                }
                            }

                            // After the skip entry is removed, the alternate occurrence itself is
                            // deleted.
                            Helper_DeleteCurrentlySelectedAppointment(AppointmentRemoveType.Occurrence);
                            return;
                        }
                    }
                }

                // Create New Appointment Based On Alternate Group
                SchedulerRepo_AppointmentSet apphelper = Helper_CreateAlternateDayScheduleAppointmentFromCurrentlySelectedAppointment(tempDayGroup);

                // Remove Existing Recurring Appointment
                Helper_DeleteCurrentlySelectedAppointment(AppointmentRemoveType.Occurrence);

                // Add New Alternate Appointment
                MainWindowRef.SchedulerSubWindow.calendarModelBinding.Appointments.Add(apphelper.alternateAppointment);

                // Store New Alternate Appointment in Repo
                for (int i = 0; i < MainWindowRef.SchedulerRepo.DaySchedule.Count; i++)
                {
                    // The new alternate was built before the selected occurrence was deleted,
                    // because the builder reads the current selection. Here the repository copy is
                    // stored under the day schedule whose id matches its tag.
                    if (apphelper.schedulerRepo_AlternateAppointment.Tag.DaySchedule_Id == MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Id)
                    {
                        // Week numbers 0 to 3 map to DaySchedule_Week1 to DaySchedule_Week4, and
                        // the day picks the slot. For example, week 2 with Friday adds to
                        // DaySchedule_Week3.Friday.AlternateAppointments. Any other week or day
                        // reaches a default branch and adds nothing to the repository, although
                        // the calendar already holds the appointment.
                        switch (apphelper.schedulerRepo_AlternateAppointment.Tag.DaySchedule_WeekNumber)
                        {
                            case 0:

                                switch (apphelper.schedulerRepo_AlternateAppointment.Tag.DaySchedule_Day)
                                {
                                    case DayEnum.Sunday:
                                        MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Sunday.AlternateAppointments.Add(apphelper.schedulerRepo_AlternateAppointment);
                                        break;
                                    case DayEnum.Monday:
                                        MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Monday.AlternateAppointments.Add(apphelper.schedulerRepo_AlternateAppointment);
                                        break;
                                    case DayEnum.Tuesday:
                                        MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Tuesday.AlternateAppointments.Add(apphelper.schedulerRepo_AlternateAppointment);
                                        break;
                                    case DayEnum.Wednesday:
                                        MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Wednesday.AlternateAppointments.Add(apphelper.schedulerRepo_AlternateAppointment);
                                        break;
                                    case DayEnum.Thursday:
                                        MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Thursday.AlternateAppointments.Add(apphelper.schedulerRepo_AlternateAppointment);
                                        break;
                                    case DayEnum.Friday:
                                        MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Friday.AlternateAppointments.Add(apphelper.schedulerRepo_AlternateAppointment);
                                        break;
                                    case DayEnum.Saturday:
                                        MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Saturday.AlternateAppointments.Add(apphelper.schedulerRepo_AlternateAppointment);
                                        break;
                                    default:
                                        break;
                                }

                                break;
                            case 1:

                                switch (apphelper.schedulerRepo_AlternateAppointment.Tag.DaySchedule_Day)
                                {
                                    case DayEnum.Sunday:
                                        MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Sunday.AlternateAppointments.Add(apphelper.schedulerRepo_AlternateAppointment);
                                        break;
                                    case DayEnum.Monday:
                                        MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Monday.AlternateAppointments.Add(apphelper.schedulerRepo_AlternateAppointment);
                                        break;
                                    case DayEnum.Tuesday:
                                        MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Tuesday.AlternateAppointments.Add(apphelper.schedulerRepo_AlternateAppointment);
                                        break;
                                    case DayEnum.Wednesday:
                                        MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Wednesday.AlternateAppointments.Add(apphelper.schedulerRepo_AlternateAppointment);
                                        break;
                                    case DayEnum.Thursday:
                                        MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Thursday.AlternateAppointments.Add(apphelper.schedulerRepo_AlternateAppointment);
                                        break;
                                    case DayEnum.Friday:
                                        MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Friday.AlternateAppointments.Add(apphelper.schedulerRepo_AlternateAppointment);
                                        break;
                                    case DayEnum.Saturday:
                                        MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Saturday.AlternateAppointments.Add(apphelper.schedulerRepo_AlternateAppointment);
                                        break;
                                    default:
                                        break;
                                }

                                break;
                            case 2:

                                switch (apphelper.schedulerRepo_AlternateAppointment.Tag.DaySchedule_Day)
                                {
                                    case DayEnum.Sunday:
                                        MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Sunday.AlternateAppointments.Add(apphelper.schedulerRepo_AlternateAppointment);
                                        break;
                                    case DayEnum.Monday:
                                        MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Monday.AlternateAppointments.Add(apphelper.schedulerRepo_AlternateAppointment);
                                        break;
                                    case DayEnum.Tuesday:
                                        MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Tuesday.AlternateAppointments.Add(apphelper.schedulerRepo_AlternateAppointment);
                                        break;
                                    case DayEnum.Wednesday:
                                        MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Wednesday.AlternateAppointments.Add(apphelper.schedulerRepo_AlternateAppointment);
                                        break;
                                    case DayEnum.Thursday:
                                        MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Thursday.AlternateAppointments.Add(apphelper.schedulerRepo_AlternateAppointment);
                                        break;
                                    case DayEnum.Friday:
                                        MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Friday.AlternateAppointments.Add(apphelper.schedulerRepo_AlternateAppointment);
                                        break;
                                    case DayEnum.Saturday:
                                        MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Saturday.AlternateAppointments.Add(apphelper.schedulerRepo_AlternateAppointment);
                                        break;
                                    default:
                                        break;
                                }

                                break;
                            case 3:
                                switch (apphelper.schedulerRepo_AlternateAppointment.Tag.DaySchedule_Day)
                                {
                                    case DayEnum.Sunday:
                                        MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Sunday.AlternateAppointments.Add(apphelper.schedulerRepo_AlternateAppointment);
                                        break;
                                    case DayEnum.Monday:
                                        MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Monday.AlternateAppointments.Add(apphelper.schedulerRepo_AlternateAppointment);
                                        break;
                                    case DayEnum.Tuesday:
                                        MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Tuesday.AlternateAppointments.Add(apphelper.schedulerRepo_AlternateAppointment);
                                        break;
                                    case DayEnum.Wednesday:
                                        MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Wednesday.AlternateAppointments.Add(apphelper.schedulerRepo_AlternateAppointment);
                                        break;
                                    case DayEnum.Thursday:
                                        MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Thursday.AlternateAppointments.Add(apphelper.schedulerRepo_AlternateAppointment);
                                        break;
                                    case DayEnum.Friday:
                                        MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Friday.AlternateAppointments.Add(apphelper.schedulerRepo_AlternateAppointment);
                                        break;
                                    case DayEnum.Saturday:
                                        MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Saturday.AlternateAppointments.Add(apphelper.schedulerRepo_AlternateAppointment);
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            default:
                                break;
                        }
                        // Only the first day schedule with a matching id receives the entry.
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Calendar changes made before the exception are not undone; only the message is
                // shown.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("There is an issue with the selection of alternate day group.\nError is:" + ex.Message.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
            }
        }
    }
}
