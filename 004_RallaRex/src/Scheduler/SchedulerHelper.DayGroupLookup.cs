/*
 * Finds positions in the main window's SchedulerRepo.DayGroup list. One method starts from a
 * schedule tag: it finds the DaySchedule entry with the tag's id, reads the day group id stored
 * for the tag's week and day, and then searches DayGroup for that id. The other method searches
 * DayGroup directly by id. Both methods reach the repository by casting
 * Application.Current.MainWindow to MainWindow, so they need that window to exist and to be a
 * MainWindow. Both return -1 when nothing matches.
 */
using System;
using RallaRex.Repository;
using static RallaRex.Repository.RepoConfig;

namespace RallaRex.Scheduler
{
    internal static partial class SchedulerHelper
    {

        /// <summary>
        /// Works in two passes. The first pass picks the DaySchedule entry and reads one of its 28
        /// week and day slots. The second pass turns that slot's id into a DayGroup index. For
        /// example, a tag with WeekNumber 2 and Day Tuesday reads Week3.Tuesday.DayGroupId. If that
        /// id is 7 and DayGroup[4] is the first entry with DayGroup_Id 7, the method returns 4.
        /// </summary>
        public static int Helper_GetDayGroupIndexFromTag(SchedulerRepo_Schedule_TagData tag)
        {
            // Stays 0 when no DaySchedule id matches or when the week or day falls to a default
            // branch. The second pass then looks for a day group whose id is 0, so an entry with
            // id 0 would be returned in those cases instead of -1.
            long SelectedDayGroup = 0;
            int selectedIndex = -1;
            // The window cast and the Count are evaluated again on each iteration, so the loop
            // always reads the list as it stands at that moment.
            for (int i = 0; i < ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DaySchedule.Count; i++)
            {
                if (((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DaySchedule[i].DaySchedule_Id == tag.DaySchedule_Id)
                {
                    // Week numbers are zero-based: 0 reads Week1, 1 reads Week2, 2 reads Week3 and
                    // 3 reads Week4.
                    switch (tag.DaySchedule_WeekNumber)
                    {
                        case 0:
                            switch (tag.DaySchedule_Day)
                            {
                                case DayEnum.Sunday:     SelectedDayGroup = ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Sunday.DayGroupId;       break;
                                case DayEnum.Monday:     SelectedDayGroup = ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Monday.DayGroupId;       break;
                                case DayEnum.Tuesday:    SelectedDayGroup = ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Tuesday.DayGroupId;      break;
                                case DayEnum.Wednesday:  SelectedDayGroup = ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Wednesday.DayGroupId;    break;
                                case DayEnum.Thursday:   SelectedDayGroup = ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Thursday.DayGroupId;     break;
                                case DayEnum.Friday:     SelectedDayGroup = ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Friday.DayGroupId;       break;
                                case DayEnum.Saturday:   SelectedDayGroup = ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DaySchedule[i].DaySchedule_Week1.Saturday.DayGroupId;     break;
                                // An unknown day only writes a console message and leaves
                                // SelectedDayGroup unchanged. No exception is thrown.
                                default:       Console.WriteLine("Switch param in " + "Helper_GetDayGroupIndexFromTag" + " not found. Param was: " + tag.DaySchedule_Day.ToString()); break;
                            }
                            break;
                        // This branch has the same seven-day mapping as week 0, but reads the
                        // DaySchedule_Week2 slots.
                        case 1:
                            switch (tag.DaySchedule_Day)
                            {
                                case DayEnum.Sunday: SelectedDayGroup = ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Sunday.DayGroupId;    break;
                                case DayEnum.Monday: SelectedDayGroup = ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Monday.DayGroupId;    break;
                                case DayEnum.Tuesday: SelectedDayGroup = ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Tuesday.DayGroupId; break;
                                case DayEnum.Wednesday: SelectedDayGroup = ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Wednesday.DayGroupId; break;
                                case DayEnum.Thursday: SelectedDayGroup = ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Thursday.DayGroupId;  break;
                                case DayEnum.Friday: SelectedDayGroup = ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Friday.DayGroupId;    break;
                                case DayEnum.Saturday: SelectedDayGroup = ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DaySchedule[i].DaySchedule_Week2.Saturday.DayGroupId;  break;
                                default: Console.WriteLine("Switch param in " + "Helper_GetDayGroupIndexFromTag" + " not found. tag.DaySchedule_Day Param was: " + tag.DaySchedule_Day.ToString()); break;
                            }
                            break;
                        // This branch has the same mapping, taken from DaySchedule_Week3.
                        case 2:
                            switch (tag.DaySchedule_Day)
                            {
                                case DayEnum.Sunday: SelectedDayGroup = ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Sunday.DayGroupId;    break;
                                case DayEnum.Monday: SelectedDayGroup = ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Monday.DayGroupId;    break;
                                case DayEnum.Tuesday: SelectedDayGroup = ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Tuesday.DayGroupId; break;
                                case DayEnum.Wednesday: SelectedDayGroup = ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Wednesday.DayGroupId; break;
                                case DayEnum.Thursday: SelectedDayGroup = ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Thursday.DayGroupId;  break;
                                case DayEnum.Friday: SelectedDayGroup = ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Friday.DayGroupId;    break;
                                case DayEnum.Saturday: SelectedDayGroup = ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DaySchedule[i].DaySchedule_Week3.Saturday.DayGroupId;  break;
                                default: Console.WriteLine("Switch param in " + "Helper_GetDayGroupIndexFromTag" + " not found. tag.DaySchedule_Day Param was: " + tag.DaySchedule_Day.ToString()); break;
                            }
                            break;
                        // This branch has the same mapping, taken from DaySchedule_Week4.
                        case 3:
                            switch (tag.DaySchedule_Day)
                            {
                                case DayEnum.Sunday: SelectedDayGroup = ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Sunday.DayGroupId;    break;
                                case DayEnum.Monday: SelectedDayGroup = ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Monday.DayGroupId;    break;
                                case DayEnum.Tuesday: SelectedDayGroup = ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Tuesday.DayGroupId; break;
                                case DayEnum.Wednesday: SelectedDayGroup = ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Wednesday.DayGroupId; break;
                                case DayEnum.Thursday: SelectedDayGroup = ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Thursday.DayGroupId;  break;
                                case DayEnum.Friday: SelectedDayGroup = ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Friday.DayGroupId;    break;
                                case DayEnum.Saturday: SelectedDayGroup = ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DaySchedule[i].DaySchedule_Week4.Saturday.DayGroupId;  break;
                                default: Console.WriteLine("Switch param in " + "Helper_GetDayGroupIndexFromTag" + " not found. tag.DaySchedule_Day Param was: " + tag.DaySchedule_Day.ToString()); break;
                            }
                            break;
                        // Week numbers outside 0 to 3 are logged to the console, and the day group
                        // id stays at 0.
                        default: Console.WriteLine("Switch param in " + "Helper_GetDayGroupIndexFromTag" + " not found. tag.DaySchedule_WeekNumber Param was: " + tag.DaySchedule_WeekNumber.ToString()); break;
                    }
                    // Leaves the loop after the first DaySchedule whose id matches the tag. Later
                    // entries with the same id are never read.
                    break;
                }
            }
            // This is a linear search in list order, and the first DayGroup entry whose id matches
            // wins.
            for (int i = 0; i < ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DayGroup.Count; i++)
            {
                if (((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DayGroup[i].DayGroup_Id == SelectedDayGroup)
                {
                    selectedIndex = i;
                    break;
                }
            }
            // The result is either an index into DayGroup or -1. It stays valid only while the
            // DayGroup list is not reordered or changed.
            return selectedIndex;
        }

        /// <summary>
        /// Returns the index of the first DayGroup entry whose DayGroup_Id equals dayGroup_Id,
        /// using the same linear search as the second pass above. An empty list or an id with no
        /// match gives -1. For example, if the list holds ids 3, 9 and 9, asking for 9 returns 1
        /// and asking for 5 returns -1.
        /// </summary>
        public static int Helper_GetDayGroupIndexFromDayGroupId(long dayGroup_Id)
        {
            int selectedIndex = -1;
            // The bound is read again on each iteration through the MainWindow cast, so the search
            // uses the repository's current list.
            for (int i = 0; i < ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DayGroup.Count; i++)
            {
                if (((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo.DayGroup[i].DayGroup_Id == dayGroup_Id)
                {
                    selectedIndex = i;
                    break;
                }
            }
            return selectedIndex;
        }
    }
}
