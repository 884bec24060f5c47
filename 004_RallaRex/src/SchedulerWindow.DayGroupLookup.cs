/*
 * Resolves which day group applies to a schedule cell described by tag data, reading the scheduler
 * repository held on the main window reference. A nonzero alternate day group id on the tag wins
 * outright and is matched directly against the repository's day group list. Otherwise the tag's
 * day schedule id selects a day schedule, its zero-based week number picks one of four week
 * blocks, and its day picks one of seven day slots. That slot's day group id is then matched
 * against the day group list. Input that cannot be resolved shows an error popup and yields an
 * empty day group instead of null.
 */
using NLog;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using static RallaRex.Repository.RepoConfig;
using RallaRex.Scheduler;

namespace RallaRex
{
    public partial class SchedulerWindow : Window
    {
        /// <summary>
        /// Returns the matching entry from the repository's DayGroup list, or a newly built empty
        /// day group when nothing matches. At most two kinds of linear scan run: one over day
        /// schedules, and, for each schedule whose id matches, one over day groups. Example: a tag
        /// with alternate id 0, schedule id 5, week number 1 and Tuesday reads schedule 5's
        /// DaySchedule_Week2.Tuesday slot; if that slot holds group id 12, the group whose
        /// DayGroup_Id is 12 is returned.
        /// </summary>
        public SchedulerRepo_DayGroup Helper_GetDayGroupFromScheduleTagData(SchedulerRepo_Schedule_TagData schedulerRepo_Schedule_TagData)
        {
            // A null tag cannot be resolved at all, because every later step reads its fields. The
            // user is alerted and the caller still gets an object back rather than null on this
            // path.
            if (schedulerRepo_Schedule_TagData == null)
            {
                // After this alert call returns, the method goes straight on to hand back the
                // empty group.
                MainWindowHelper.Helper_Popup_ShowAlertMessage("Null Tag Data.", "Error", PromptAlertWindowButtonEnum.Continue);

                // This empty day group is a fresh instance with whatever defaults its constructor
                // sets. It is not added to the repository.
                return new SchedulerRepo_DayGroup();
            }

            // Default result for every path that finds nothing. A failed lookup can therefore be
            // told apart from a hit only by the contents of the returned group.
            SchedulerRepo_DayGroup ReturnValue = new SchedulerRepo_DayGroup();

            // Zero means no alternate is set. Any nonzero alternate id overrides the schedule
            // entirely, so the tag's day schedule id, week number and day are never consulted on
            // this path.
            if (schedulerRepo_Schedule_TagData.Alternate_DayGroup_Id != 0)
            {
                // Linear scan of the day group list. The first group whose id equals the alternate
                // id is taken, so if ids were duplicated the earliest entry wins.
                for (int i = 0; i < this.MainWindowRef.SchedulerRepo.DayGroup.Count; i++)
                {
                    if (schedulerRepo_Schedule_TagData.Alternate_DayGroup_Id == this.MainWindowRef.SchedulerRepo.DayGroup[i].DayGroup_Id)
                    {
                        // Break leaves only this scan. Control then reaches the return below,
                        // which skips the schedule lookup.
                        ReturnValue = this.MainWindowRef.SchedulerRepo.DayGroup[i];

                        break;
                    }
                }

                // Returns even when no group matched, giving the empty default with no fallback to
                // the schedule lookup. Example: alternate id 7 with no group 7 in the list returns
                // the fresh empty group, not the group the schedule would have named.
                return ReturnValue;
            }

            // Schedule path: scan the day schedules for entries whose id equals the tag's
            // DaySchedule_Id. The scan does not stop at the first id match. If a matching
            // schedule's slot finds no group, the loop keeps going, and any later schedule with
            // the same id is also tried.
            for (int i = 0; i < this.MainWindowRef.SchedulerRepo.DaySchedule.Count; i++)
            {
                // Only schedules with the tag's id take part; every other entry is passed over
                // without reading its week data.
                if (schedulerRepo_Schedule_TagData.DaySchedule_Id == this.MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Id)
                {
                    // The week number is zero-based: 0 through 3 select DaySchedule_Week1 through
                    // DaySchedule_Week4. Any other value takes the default branch, and the result
                    // for this schedule entry stays empty.
                    switch (schedulerRepo_Schedule_TagData.DaySchedule_WeekNumber)
                    {
                        case 0:
                            // Within a week block, the tag's day picks one of seven slots, and
                            // each slot carries the DayGroupId assigned to that weekday.
                            switch (schedulerRepo_Schedule_TagData.DaySchedule_Day)
                            {
                                case DayEnum.Sunday:

                                    // Inner scan of the day group list for the slot's group id. A
                                    // match returns at once and ends both loops. No match leaves
                                    // ReturnValue as the empty default and falls through to the
                                    // break.
                                    for (int j = 0; j < this.MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        // The slot's group id is read from the repository's
                                        // schedule entry, not from the tag, so the result follows
                                        // the current repository data for that weekday.
                                        if(this.MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == this.MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Sunday.DayGroupId)
                                        {
                                            ReturnValue = this.MainWindowRef.SchedulerRepo.DayGroup[j];

                                            // Returning here instead of breaking skips the
                                            // remaining schedule entries, so the first schedule
                                            // that resolves to a group decides the result.
                                            return ReturnValue;
                                        }
                                    }

                                    // This break leaves only the day switch. The week switch's own
                                    // break follows, and then the outer schedule loop moves on to
                                    // the next entry.
                                    break;
                                case DayEnum.Monday:

                                    for (int j = 0; j < this.MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (this.MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == this.MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Monday.DayGroupId)
                                        {
                                            ReturnValue = this.MainWindowRef.SchedulerRepo.DayGroup[j];

                                            return ReturnValue;
                                        }
                                    }

                                    break;
                                case DayEnum.Tuesday:

                                    for (int j = 0; j < this.MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (this.MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == this.MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Tuesday.DayGroupId)
                                        {
                                            ReturnValue = this.MainWindowRef.SchedulerRepo.DayGroup[j];

                                            return ReturnValue;
                                        }
                                    }

                                    break;
                                case DayEnum.Wednesday:

                                    for (int j = 0; j < this.MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (this.MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == this.MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Wednesday.DayGroupId)
                                        {
                                            ReturnValue = this.MainWindowRef.SchedulerRepo.DayGroup[j];

                                            return ReturnValue;
                                        }
                                    }

                                    break;
                                case DayEnum.Thursday:

                                    for (int j = 0; j < this.MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (this.MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == this.MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Thursday.DayGroupId)
                                        {
                                            ReturnValue = this.MainWindowRef.SchedulerRepo.DayGroup[j];

                                            return ReturnValue;
                                        }
                                    }

                                    break;
                                case DayEnum.Friday:

                                    for (int j = 0; j < this.MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (this.MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == this.MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Friday.DayGroupId)
                                        {
                                            ReturnValue = this.MainWindowRef.SchedulerRepo.DayGroup[j];

                                            return ReturnValue;
                                        }
                                    }

                                    break;
                                // Saturday closes the seven named days. Each weekday case differs
                                // only in which slot of the week block it reads.
                                case DayEnum.Saturday:

                                    for (int j = 0; j < this.MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (this.MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == this.MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Saturday.DayGroupId)
                                        {
                                            ReturnValue = this.MainWindowRef.SchedulerRepo.DayGroup[j];

                                            return ReturnValue;
                                        }
                                    }

                                    break;
                                // Reached for a DayEnum value outside the seven named days, for
                                // example an integer cast to the enum. The alert is raised once
                                // per schedule entry whose id matches, so several schedules
                                // sharing the id would show it more than once.
                                default:
                                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Unknown Day: " + schedulerRepo_Schedule_TagData.DaySchedule_Day.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                                    break;
                            }
                            // Ends week 0 handling. When nothing was returned, the outer loop
                            // continues to the next schedule.
                            break;
                        // Week number 1 is the second week and is read from DaySchedule_Week2. The
                        // per-day handling mirrors week 0; only the week block differs.
                        case 1:
                            switch (schedulerRepo_Schedule_TagData.DaySchedule_Day)
                            {
                                case DayEnum.Sunday:

                                    for (int j = 0; j < this.MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        // Example: for Sunday in week number 1, each group's id is
                                        // compared with the id stored in DaySchedule_Week2.Sunday.
                                        if (this.MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == this.MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Sunday.DayGroupId)
                                        {
                                            ReturnValue = this.MainWindowRef.SchedulerRepo.DayGroup[j];

                                            return ReturnValue;
                                        }
                                    }

                                    break;
                                case DayEnum.Monday:

                                    for (int j = 0; j < this.MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (this.MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == this.MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Monday.DayGroupId)
                                        {
                                            ReturnValue = this.MainWindowRef.SchedulerRepo.DayGroup[j];

                                            return ReturnValue;
                                        }
                                    }

                                    break;
                                case DayEnum.Tuesday:

                                    for (int j = 0; j < this.MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (this.MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == this.MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Tuesday.DayGroupId)
                                        {
                                            ReturnValue = this.MainWindowRef.SchedulerRepo.DayGroup[j];

                                            return ReturnValue;
                                        }
                                    }

                                    break;
                                case DayEnum.Wednesday:

                                    for (int j = 0; j < this.MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (this.MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == this.MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Wednesday.DayGroupId)
                                        {
                                            ReturnValue = this.MainWindowRef.SchedulerRepo.DayGroup[j];

                                            return ReturnValue;
                                        }
                                    }

                                    break;
                                case DayEnum.Thursday:

                                    for (int j = 0; j < this.MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (this.MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == this.MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Thursday.DayGroupId)
                                        {
                                            ReturnValue = this.MainWindowRef.SchedulerRepo.DayGroup[j];

                                            return ReturnValue;
                                        }
                                    }

                                    break;
                                case DayEnum.Friday:

                                    for (int j = 0; j < this.MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (this.MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == this.MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Friday.DayGroupId)
                                        {
                                            ReturnValue = this.MainWindowRef.SchedulerRepo.DayGroup[j];

                                            return ReturnValue;
                                        }
                                    }

                                    break;
                                case DayEnum.Saturday:

                                    for (int j = 0; j < this.MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (this.MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == this.MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Saturday.DayGroupId)
                                        {
                                            ReturnValue = this.MainWindowRef.SchedulerRepo.DayGroup[j];

                                            return ReturnValue;
                                        }
                                    }

                                    break;
                                // Same unknown-day alert as in week 0; ReturnValue stays empty for
                                // this schedule entry.
                                default:
                                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Unknown Day: " + schedulerRepo_Schedule_TagData.DaySchedule_Day.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                                    break;
                            }
                            break;
                        // Week number 2 reads DaySchedule_Week3 with the same seven-way day
                        // lookup.
                        case 2:
                            switch (schedulerRepo_Schedule_TagData.DaySchedule_Day)
                            {
                                case DayEnum.Sunday:

                                    for (int j = 0; j < this.MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        // Each slot lookup in this block has the same shape: a
                                        // linear scan by DayGroup_Id that returns on the first
                                        // hit.
                                        if (this.MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == this.MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Sunday.DayGroupId)
                                        {
                                            ReturnValue = this.MainWindowRef.SchedulerRepo.DayGroup[j];

                                            return ReturnValue;
                                        }
                                    }

                                    break;
                                case DayEnum.Monday:

                                    for (int j = 0; j < this.MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (this.MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == this.MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Monday.DayGroupId)
                                        {
                                            ReturnValue = this.MainWindowRef.SchedulerRepo.DayGroup[j];

                                            return ReturnValue;
                                        }
                                    }

                                    break;
                                case DayEnum.Tuesday:

                                    for (int j = 0; j < this.MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (this.MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == this.MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Tuesday.DayGroupId)
                                        {
                                            ReturnValue = this.MainWindowRef.SchedulerRepo.DayGroup[j];

                                            return ReturnValue;
                                        }
                                    }

                                    break;
                                case DayEnum.Wednesday:

                                    for (int j = 0; j < this.MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (this.MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == this.MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Wednesday.DayGroupId)
                                        {
                                            ReturnValue = this.MainWindowRef.SchedulerRepo.DayGroup[j];

                                            return ReturnValue;
                                        }
                                    }

                                    break;
                                case DayEnum.Thursday:

                                    for (int j = 0; j < this.MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (this.MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == this.MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Thursday.DayGroupId)
                                        {
                                            ReturnValue = this.MainWindowRef.SchedulerRepo.DayGroup[j];

                                            return ReturnValue;
                                        }
                                    }

                                    break;
                                case DayEnum.Friday:

                                    for (int j = 0; j < this.MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (this.MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == this.MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Friday.DayGroupId)
                                        {
                                            ReturnValue = this.MainWindowRef.SchedulerRepo.DayGroup[j];

                                            return ReturnValue;
                                        }
                                    }

                                    break;
                                case DayEnum.Saturday:

                                    for (int j = 0; j < this.MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (this.MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == this.MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Saturday.DayGroupId)
                                        {
                                            ReturnValue = this.MainWindowRef.SchedulerRepo.DayGroup[j];

                                            return ReturnValue;
                                        }
                                    }

                                    break;
                                // Unknown day within week number 2. The alert names the raw day
                                // value and the lookup for this entry yields nothing.
                                default:
                                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Unknown Day: " + schedulerRepo_Schedule_TagData.DaySchedule_Day.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                                    break;
                            }
                            break;
                        // Week number 3 is the last handled block and reads DaySchedule_Week4.
                        // There is no fifth block, so higher numbers reach the unknown-week alert.
                        case 3:
                            switch (schedulerRepo_Schedule_TagData.DaySchedule_Day)
                            {
                                case DayEnum.Sunday:

                                    for (int j = 0; j < this.MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        // Example: a tag with week number 3 and Sunday compares
                                        // against DaySchedule_Week4.Sunday.DayGroupId, the final
                                        // week's Sunday slot.
                                        if (this.MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == this.MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Sunday.DayGroupId)
                                        {
                                            ReturnValue = this.MainWindowRef.SchedulerRepo.DayGroup[j];

                                            return ReturnValue;
                                        }
                                    }

                                    break;
                                case DayEnum.Monday:

                                    for (int j = 0; j < this.MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (this.MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == this.MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Monday.DayGroupId)
                                        {
                                            ReturnValue = this.MainWindowRef.SchedulerRepo.DayGroup[j];

                                            return ReturnValue;
                                        }
                                    }

                                    break;
                                case DayEnum.Tuesday:

                                    for (int j = 0; j < this.MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (this.MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == this.MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Tuesday.DayGroupId)
                                        {
                                            ReturnValue = this.MainWindowRef.SchedulerRepo.DayGroup[j];

                                            return ReturnValue;
                                        }
                                    }


                                    break;
                                case DayEnum.Wednesday:

                                    for (int j = 0; j < this.MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (this.MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == this.MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Wednesday.DayGroupId)
                                        {
                                            ReturnValue = this.MainWindowRef.SchedulerRepo.DayGroup[j];

                                            return ReturnValue;
                                        }
                                    }

                                    break;
                                case DayEnum.Thursday:

                                    for (int j = 0; j < this.MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (this.MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == this.MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Thursday.DayGroupId)
                                        {
                                            ReturnValue = this.MainWindowRef.SchedulerRepo.DayGroup[j];

                                            return ReturnValue;
                                        }
                                    }

                                    break;
                                case DayEnum.Friday:

                                    for (int j = 0; j < this.MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (this.MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == this.MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Friday.DayGroupId)
                                        {
                                            ReturnValue = this.MainWindowRef.SchedulerRepo.DayGroup[j];

                                            return ReturnValue;
                                        }
                                    }

                                    break;
                                case DayEnum.Saturday:

                                    for (int j = 0; j < this.MainWindowRef.SchedulerRepo.DayGroup.Count; j++)
                                    {
                                        if (this.MainWindowRef.SchedulerRepo.DayGroup[j].DayGroup_Id == this.MainWindowRef.SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Saturday.DayGroupId)
                                        {
                                            ReturnValue = this.MainWindowRef.SchedulerRepo.DayGroup[j];

                                            return ReturnValue;
                                        }
                                    }
                                    // A failed Saturday lookup in the last week block leaves the
                                    // day switch here, just like the other days.
                                    break;
                                // Unknown day within week number 3. Like the other week blocks, it
                                // alerts and leaves the result empty.
                                default:
                                    MainWindowHelper.Helper_Popup_ShowAlertMessage("Unknown Day: " + schedulerRepo_Schedule_TagData.DaySchedule_Day.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                                    break;
                            }
                            break;
                        // Covers negative week numbers and anything from 4 upward. The alert shows
                        // the raw number, no day slot is read, and ReturnValue stays empty for
                        // this schedule entry.
                        default:
                            MainWindowHelper.Helper_Popup_ShowAlertMessage("Unknown Week: " + schedulerRepo_Schedule_TagData.DaySchedule_WeekNumber.ToString(), "Error", PromptAlertWindowButtonEnum.Continue);
                            break;
                    }
                }
            }

            // Reached in several cases: no schedule had the tag's id, every matching schedule's
            // slot named a group id missing from the list, or the week or day was not recognised.
            // Each of these returns the fresh empty group created at the start. Example: a
            // schedule id of 9 that is absent from DaySchedule returns the empty group without any
            // alert.
            return ReturnValue;
        }
    }
}
