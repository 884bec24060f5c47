/*
 * Deletes calendar appointments from the scheduler window and keeps the in-memory scheduler
 * repository in step with the calendar. Helper_DeleteCurrentlySelectedAppointment works on the
 * first selected appointment and branches twice: first on whether AlbeNoType is "Day Schedule" or
 * anything else (treated as a task), then on the requested AppointmentRemoveType. For day
 * schedules, each skipped date is written both to the calendar recurrence and to the matching
 * week/day slot of MainWindowRef.SchedulerRepo.DaySchedule, and a series deletion also drops the
 * repository entry. Two button handlers clear every calendar appointment or call the save layer to
 * remove the alternate-day override, and a helper strips all "Day Schedule" appointments from the
 * calendar binding. Most paths that change data call
 * Helper_ShowSaveWarningThatRepositoryHasChanged(true).
 */
using System;
using System.Windows;
using System.Linq;
using System.Collections.Generic;
using DevComponents.WpfSchedule;
using DevComponents.WpfSchedule.Model;
using RallaRex.Scheduler;
using RallaRex.Repository;
using static RallaRex.Repository.RepoConfig;


namespace RallaRex
{
    public partial class SchedulerWindow : Window
    {
        #region Delete Schedule Appointment Logic

        /// <summary>
        /// Removes either one occurrence or the whole series of the selected appointment, depending
        /// on appointmentRemoveType. Only SelectedAppointments[0] is acted on, even when several
        /// appointments are selected. Day-schedule appointments must carry a
        /// SchedulerRepo_Schedule_TagData in Tag. Every cast below is a direct cast, so a null Tag
        /// throws NullReferenceException and a Tag of another type throws InvalidCastException.
        /// </summary>
        public void Helper_DeleteCurrentlySelectedAppointment(AppointmentRemoveType appointmentRemoveType)
        {
            // An empty selection is reported to the user and the method returns before anything is
            // read or changed.
            if (calendarView.SelectedAppointments.Count == 0)
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("No selection is made. \nPlease select a schedule to be deleted.", "Attention", PromptAlertWindowButtonEnum.OK);
                return;
            }

            // Cached once so the branches below can test its recurrence state. Some later lines
            // re-read the same object through SelectedAppointments[0].
            Appointment selectedAppointment = calendarView.SelectedAppointments[0].Appointment;


            #region Day Schedule Deletion

            // The type test is an exact, case-sensitive string comparison. Any other AlbeNoType
            // value, including null, falls through to the task branch.
            if (selectedAppointment.AlbeNoType == "Day Schedule") 
            {
                // Occurrence hides or skips a single date. Series removes every appointment for
                // the day schedule plus its repository record. Any other value does nothing.
                switch (appointmentRemoveType)
                {
                   case AppointmentRemoveType.Occurrence:
                        {
                            // Raised before the branch below, so every Occurrence deletion of a
                            // day schedule marks the repository as changed, with no confirmation
                            // prompt. The next test sends appointments whose Alternate_DayGroup_Id
                            // is non-zero to the alternate-group removal path instead of the
                            // skip-date logic.
                            Helper_ShowSaveWarningThatRepositoryHasChanged(true);

                            //If Alternate-DayGroup: 0 - Proceed as regular.
                            if (((SchedulerRepo_Schedule_TagData)calendarView.SelectedAppointments[0].Appointment.Tag).Alternate_DayGroup_Id == 0)
                            {
                                // A non-null Recurrence means the selected item is the root
                                // appointment that owns the repeating pattern, not a generated
                                // instance. Its own StartTime is the occurrence being deleted.
                                if (selectedAppointment.Recurrence != null)
                                {
                                    // Adding the start time to SkippedRecurrences stops the
                                    // calendar from producing an occurrence on that date. The same
                                    // DateTime is then mirrored into the repository so the skip is
                                    // stored with the day schedule.
                                    selectedAppointment.Recurrence.SkippedRecurrences.Add(calendarView.SelectedAppointments[0].Appointment.StartTime);

                                    // Scans the whole DaySchedule list without breaking, so every
                                    // entry whose DaySchedule_Id matches gets the skipped date. If
                                    // none matches, only the calendar recurrence records it.
                                    for(int i = 0; i < MainWindowRef.SchedulerRepo.DaySchedule.Count;i++)
                                    { 
                                        if (MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Id == (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Id))
                                        {
                                            // DaySchedule_WeekNumber is zero-based while the
                                            // repository fields are one-based: 0 →
                                            // DaySchedule_Week1, 1 → Week2, 2 → Week3, 3 → Week4.
                                            // For example, WeekNumber 2 with Day Wednesday lands
                                            // in DaySchedule_Week3.Wednesday. A week number
                                            // outside 0–3 adds nothing to the repository.
                                            if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_WeekNumber == 0)
                                            {
                                                // A Day value of 0 is routed to Sunday by comparing
                                                // with the literal 0; the other days compare against
                                                // named DayEnum members. A value that matches none
                                                // of the seven branches is silently ignored.
                                                if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == 0)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Sunday.SkippedRecurrences.Add(calendarView.SelectedAppointments[0].Appointment.StartTime);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Monday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Monday.SkippedRecurrences.Add(calendarView.SelectedAppointments[0].Appointment.StartTime);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Tuesday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Tuesday.SkippedRecurrences.Add(calendarView.SelectedAppointments[0].Appointment.StartTime);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Wednesday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Wednesday.SkippedRecurrences.Add(calendarView.SelectedAppointments[0].Appointment.StartTime);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Thursday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Thursday.SkippedRecurrences.Add(calendarView.SelectedAppointments[0].Appointment.StartTime);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Friday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Friday.SkippedRecurrences.Add(calendarView.SelectedAppointments[0].Appointment.StartTime);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Saturday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Saturday.SkippedRecurrences.Add(calendarView.SelectedAppointments[0].Appointment.StartTime);
                                                }
                                            }
                                            else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_WeekNumber == 1)
                                            {
                                                // Second week of the cycle; same day routing as
                                                // above, writing into DaySchedule_Week2.
                                                if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == 0)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Sunday.SkippedRecurrences.Add(calendarView.SelectedAppointments[0].Appointment.StartTime);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Monday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Monday.SkippedRecurrences.Add(calendarView.SelectedAppointments[0].Appointment.StartTime);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Tuesday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Tuesday.SkippedRecurrences.Add(calendarView.SelectedAppointments[0].Appointment.StartTime);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Wednesday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Wednesday.SkippedRecurrences.Add(calendarView.SelectedAppointments[0].Appointment.StartTime);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Thursday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Thursday.SkippedRecurrences.Add(calendarView.SelectedAppointments[0].Appointment.StartTime);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Friday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Friday.SkippedRecurrences.Add(calendarView.SelectedAppointments[0].Appointment.StartTime);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Saturday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Saturday.SkippedRecurrences.Add(calendarView.SelectedAppointments[0].Appointment.StartTime);
                                                }
                                            }

                                            else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_WeekNumber == 2)
                                            {
                                                // Third week of the cycle; same day routing, writing
                                                // into DaySchedule_Week3.
                                                if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == 0)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Sunday.SkippedRecurrences.Add(calendarView.SelectedAppointments[0].Appointment.StartTime);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Monday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Monday.SkippedRecurrences.Add(calendarView.SelectedAppointments[0].Appointment.StartTime);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Tuesday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Tuesday.SkippedRecurrences.Add(calendarView.SelectedAppointments[0].Appointment.StartTime);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Wednesday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Wednesday.SkippedRecurrences.Add(calendarView.SelectedAppointments[0].Appointment.StartTime);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Thursday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Thursday.SkippedRecurrences.Add(calendarView.SelectedAppointments[0].Appointment.StartTime);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Friday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Friday.SkippedRecurrences.Add(calendarView.SelectedAppointments[0].Appointment.StartTime);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Saturday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Saturday.SkippedRecurrences.Add(calendarView.SelectedAppointments[0].Appointment.StartTime);
                                                }
                                            }

                                            else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_WeekNumber == 3)
                                            {
                                                // Fourth week of the cycle; same day routing,
                                                // writing into DaySchedule_Week4.
                                                if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == 0)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Sunday.SkippedRecurrences.Add(calendarView.SelectedAppointments[0].Appointment.StartTime);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Monday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Monday.SkippedRecurrences.Add(calendarView.SelectedAppointments[0].Appointment.StartTime);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Tuesday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Tuesday.SkippedRecurrences.Add(calendarView.SelectedAppointments[0].Appointment.StartTime);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Wednesday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Wednesday.SkippedRecurrences.Add(calendarView.SelectedAppointments[0].Appointment.StartTime);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Thursday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Thursday.SkippedRecurrences.Add(calendarView.SelectedAppointments[0].Appointment.StartTime);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Friday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Friday.SkippedRecurrences.Add(calendarView.SelectedAppointments[0].Appointment.StartTime);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Saturday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Saturday.SkippedRecurrences.Add(calendarView.SelectedAppointments[0].Appointment.StartTime);
                                                }
                                            }
                                        }
                                    }

                                    //Make sure to make the day schedule remove appointment
                                    selectedAppointment.Visible = false;
                                    // The root occurrence is hidden rather than removed from
                                    // calendarModelBinding, unlike the non-recurring branch
                                    // further down. The recurrence it carries is kept so the
                                    // remaining dates of the pattern stay in the model.
                                    // IndependentVisibility is set on that recurrence together
                                    // with hiding the root.
                                    selectedAppointment.Recurrence.IndependentVisibility = true;
                                }
                                else if (selectedAppointment.IsRecurringInstance)
                                {
                                    // For a generated instance, the date to skip is the instance's
                                    // own StartTime. It is captured once here and reused for every
                                    // repository write in this branch.
                                    DateTime toBeRemoved = calendarView.SelectedAppointments[0].Appointment.StartTime;
                                    // Instances have no recurrence of their own, so the skip goes
                                    // on the RootAppointment's recurrence. That suppresses just
                                    // this date in the series.
                                    selectedAppointment.RootAppointment.Recurrence.SkippedRecurrences.Add(calendarView.SelectedAppointments[0].Appointment.StartTime);
                                    // Same mirroring as the root-appointment branch: every
                                    // DaySchedule entry with the matching id receives the date, in
                                    // the week and day slot named by the tag.
                                    for (int i = 0; i < MainWindowRef.SchedulerRepo.DaySchedule.Count; i++)
                                    {
                                        if (MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Id == (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Id))
                                        {
                                            // Zero-based week number again maps to
                                            // DaySchedule_Week1..Week4, and Day 0 maps to Sunday.
                                            if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_WeekNumber == 0)
                                            {
                                                if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == 0)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Sunday.SkippedRecurrences.Add(toBeRemoved);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Monday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Monday.SkippedRecurrences.Add(toBeRemoved);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Tuesday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Tuesday.SkippedRecurrences.Add(toBeRemoved);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Wednesday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Wednesday.SkippedRecurrences.Add(toBeRemoved);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Thursday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Thursday.SkippedRecurrences.Add(toBeRemoved);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Friday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Friday.SkippedRecurrences.Add(toBeRemoved);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Saturday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Saturday.SkippedRecurrences.Add(toBeRemoved);
                                                }
                                            }
                                            else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_WeekNumber == 1)
                                            {
                                                if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == 0)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Sunday.SkippedRecurrences.Add(toBeRemoved);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Monday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Monday.SkippedRecurrences.Add(toBeRemoved);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Tuesday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Tuesday.SkippedRecurrences.Add(toBeRemoved);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Wednesday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Wednesday.SkippedRecurrences.Add(toBeRemoved);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Thursday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Thursday.SkippedRecurrences.Add(toBeRemoved);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Friday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Friday.SkippedRecurrences.Add(toBeRemoved);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Saturday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Saturday.SkippedRecurrences.Add(toBeRemoved);
                                                }
                                            }
                                            else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_WeekNumber == 2)
                                            {
                                                if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == 0)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Sunday.SkippedRecurrences.Add(toBeRemoved);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Monday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Monday.SkippedRecurrences.Add(toBeRemoved);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Tuesday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Tuesday.SkippedRecurrences.Add(toBeRemoved);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Wednesday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Wednesday.SkippedRecurrences.Add(toBeRemoved);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Thursday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Thursday.SkippedRecurrences.Add(toBeRemoved);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Friday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Friday.SkippedRecurrences.Add(toBeRemoved);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Saturday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Saturday.SkippedRecurrences.Add(toBeRemoved);
                                                }
                                            }
                                            else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_WeekNumber == 3)
                                            {
                                                if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == 0)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Sunday.SkippedRecurrences.Add(toBeRemoved);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Monday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Monday.SkippedRecurrences.Add(toBeRemoved);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Tuesday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Tuesday.SkippedRecurrences.Add(toBeRemoved);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Wednesday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Wednesday.SkippedRecurrences.Add(toBeRemoved);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Thursday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Thursday.SkippedRecurrences.Add(toBeRemoved);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Friday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Friday.SkippedRecurrences.Add(toBeRemoved);
                                                }
                                                else if (((SchedulerRepo_Schedule_TagData)selectedAppointment.Tag).DaySchedule_Day == DayEnum.Saturday)
                                                {
                                                    MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Saturday.SkippedRecurrences.Add(toBeRemoved);
                                                }
                                            }
                                        }
                                        
                                    }
                                }
                                else
                                {
                                    // A non-recurring day-schedule appointment has no dates to
                                    // skip, so it is taken out of the calendar binding outright.
                                    // The repository's DaySchedule list is not edited in this
                                    // branch.
                                    selectedAppointment = calendarView.SelectedAppointments[0].Appointment;
                                    calendarModelBinding.Appointments.Remove(selectedAppointment);

                                }
                            }
                            else
                            {
                                // Appointments belonging to an alternate day group are passed to
                                // SchedulerHelper.Helpers_RemoveAlternateAppointment first. They
                                // are then removed from calendarModelBinding whether or not they
                                // recur. No skipped dates are recorded for them.
                                SchedulerHelper.Helpers_RemoveAlternateAppointment(calendarView.SelectedAppointments[0].Appointment);
                                selectedAppointment = calendarView.SelectedAppointments[0].Appointment;
                                calendarModelBinding.Appointments.Remove(selectedAppointment);

                            }
                           
                        }
                        break;

                    case AppointmentRemoveType.Series :
                        {
                            // Series deletion needs an explicit Yes. Answering No leaves the
                            // calendar and repository untouched and raises no save warning.
                            if(MainWindowHelper.Helper_Popup_ShowPromptMessage("This will remove the associated day schedule appointments\nfrom the calendar too.\n\nDo you wish to proceed?", "Confirmation", PromptPopupWindowButtonEnum.YesNo))
                            {
                                Helper_ShowSaveWarningThatRepositoryHasChanged(true);

                                // The series is identified by the tag's DaySchedule_Id, so every
                                // calendar appointment sharing that id is affected, not just the
                                // selected one's recurrence.
                                long Schedule_Id = ((SchedulerRepo_Schedule_TagData)calendarView.SelectedAppointments[0].Appointment.Tag).DaySchedule_Id;
                                // Calendar appointments are removed before the repository record.
                                // The id has already been copied into a local, so it stays usable
                                // after the selected appointment is gone.
                                SchedulerHelper.Helper_DeleteAllAppointmentsByDayScheduleId(Schedule_Id); //Remove all appointments for this ID.

                                // Only the first repository entry with the matching id is removed.
                                // The break stops the scan right after RemoveAt, so the index
                                // shift caused by the removal is never stepped over.
                                for (int i = 0; i < MainWindowRef.SchedulerRepo.DaySchedule.Count; i++)
                                {
                                    if (MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Id == Schedule_Id)
                                    {
                                        MainWindowRef.SchedulerRepo.DaySchedule.RemoveAt(i); //Remove this element from the repository.
                                        break;
                                    }
                                }
                            }     
                        }
                        break;


                    // Any other AppointmentRemoveType leaves a day schedule unchanged and raises
                    // no save warning.
                    default:
                        break;
             
                }
            }

            #endregion


            #region Task Deletion

            else if (selectedAppointment.AlbeNoType != "Day Schedule") //This logic is specific to Tasks.
            {
                // Only recurring tasks take the switch; a root (Recurrence set) or a generated
                // instance (IsRecurringInstance) both qualify. Plain tasks go to the else branch
                // and are deleted directly.
                if ((selectedAppointment.Recurrence != null) || (selectedAppointment.IsRecurringInstance))
                {

                    // Raised before the switch, so even an unrecognised remove type marks the
                    // repository as changed for a recurring task.
                    Helper_ShowSaveWarningThatRepositoryHasChanged(true);


                    switch (appointmentRemoveType)
                    {
                        case AppointmentRemoveType.Occurrence:
                            {
                                // Same root handling as for day schedules: the root's own date is
                                // skipped, the root is hidden, and IndependentVisibility is set.
                                // No repository list is touched for tasks.
                                if (selectedAppointment.Recurrence != null)
                                {
                                    selectedAppointment.Recurrence.SkippedRecurrences.Add(calendarView.SelectedAppointments[0].Appointment.StartTime);
                                    selectedAppointment.Visible = false;
                                    selectedAppointment.Recurrence.IndependentVisibility = true;

                                }
                                // This is a separate if, not an else. An appointment that had both
                                // a Recurrence and IsRecurringInstance set would get the date
                                // added through both paths.
                                if (selectedAppointment.IsRecurringInstance)
                                {
                                    selectedAppointment.RootAppointment.Recurrence.SkippedRecurrences.Add(calendarView.SelectedAppointments[0].Appointment.StartTime);
                                }
                                   
                            }
                            break;

                        case AppointmentRemoveType.Series:
                            {

                                // Removes the selected appointment and then its RootAppointment.
                                // When an instance is selected, the root that owns the recurrence
                                // is taken out too. No confirmation prompt is shown for task
                                // series, unlike day schedules.
                                calendarModelBinding.Appointments.Remove(selectedAppointment);
                                calendarModelBinding.Appointments.Remove(selectedAppointment.RootAppointment);
                            }
                            break;
                        default:
                            break;
                    }

                }
                else
                {
                    // A non-recurring task is removed from the calendar binding immediately. No
                    // confirmation is asked, and this branch does not call
                    // Helper_ShowSaveWarningThatRepositoryHasChanged.
                    selectedAppointment = calendarView.SelectedAppointments[0].Appointment;
                    calendarModelBinding.Appointments.Remove(selectedAppointment);

                }
            }

            #endregion


        }

        /// <summary>
        /// Click handler that empties the calendar after a Yes/No prompt. It acts on
        /// MainWindowRef.SchedulerSubWindow's binding and view rather than on this instance's
        /// fields directly.
        /// </summary>
        private void Button_DefaultSchedule_Clicked(object sender, RoutedEventArgs e)
        {
            if(MainWindowHelper.Helper_Popup_ShowPromptMessage("This will delete all schedules assigned to the calendar.\n\n Note: It will NOT delete any Tasks, Task Groups or Day Groups.\n\nAre you sure ?", "Attention", PromptPopupWindowButtonEnum.YesNo))
            {
                // Clears every appointment in the binding, day schedules and tasks alike.
                // Repository lists such as SchedulerRepo.DaySchedule are not touched here.
                MainWindowRef.SchedulerSubWindow.calendarModelBinding.Appointments.Clear();
                // The cleared binding is reassigned as the view's CalendarModel so the calendar
                // view is pointed at the now-empty model.
                MainWindowRef.SchedulerSubWindow.calendarView.CalendarModel = MainWindowRef.SchedulerSubWindow.calendarModelBinding;
                // The change is flagged only after the clear. Answering No skips all three steps.
                Helper_ShowSaveWarningThatRepositoryHasChanged(true);
            }

        }

        /// <summary>
        /// Removes every appointment whose AlbeNoType is "Day Schedule" from calendarModelBinding,
        /// leaving other types in place. Candidates are found in
        /// MainWindowRef.SchedulerRepo.AppointmentCollections, but removal is done on the binding.
        /// </summary>
        public void Helper_DeleteAllDaySchedulesFromTheCalendar()
        {
            bool removed = true;

            // Restart loop: each pass removes at most one day schedule and then scans again from
            // index 0. It ends only after a full pass finds no "Day Schedule" entry in
            // AppointmentCollections. That requires each removal from calendarModelBinding to also
            // drop the entry from AppointmentCollections.
            while (removed)
            {
                removed = false;

                // Example: entries [task, day schedule A, day schedule B]. Pass one removes A at
                // index 1, pass two removes B, pass three finds none, so removed stays false and
                // the loop exits.
                for (int i = 0; i < MainWindowRef.SchedulerRepo.AppointmentCollections.Count; i++)
                {
                    if (MainWindowRef.SchedulerRepo.AppointmentCollections[i].AlbeNoType == "Day Schedule")
                    {
                        Console.WriteLine("Removed Day Schedule: " + MainWindowRef.SchedulerRepo.AppointmentCollections[i].Id.ToString());
                        // The same object found in AppointmentCollections is removed from
                        // calendarModelBinding.Appointments, after its Id has been written to the
                        // console.
                        calendarModelBinding.Appointments.Remove((MainWindowRef.SchedulerRepo.AppointmentCollections[i]));
                        removed = true;
                        // Breaking right after a removal means the for loop never continues with
                        // indices that the removal may have shifted.
                        break;
                    }
                }
            }

        }
        /// <summary>
        /// Click handler that asks the save layer to remove the alternate day schedule override,
        /// passing true. Nothing in the calendar view or SchedulerRepo is changed here.
        /// </summary>
        private void Button_DeleteAlternateDay_Clicked(object sender, RoutedEventArgs e)
        {
            // Only a false return is reported to the user. On success the handler returns without
            // a message or a save warning.
            if(!RallaRex.Repository.RepoHandler_Save.RepoSave_device_scheduler_override_remove(true))
            {
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Failed to remove Alternate Day Schedule", "Attention", PromptAlertWindowButtonEnum.Continue);

            }
        }
        #endregion




    }


}
