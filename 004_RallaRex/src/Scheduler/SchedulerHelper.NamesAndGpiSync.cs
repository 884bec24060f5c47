using System;
using System.Collections.Generic;
using System.Linq;
using DevComponents.WpfSchedule.Model;
using RallaRex.Repository;
using static RallaRex.Repository.RepoConfig;

namespace RallaRex.Scheduler
{
    internal static partial class SchedulerHelper
    {
        private static SchedulerRepository SchedulerRepo
        {
            get { return ((MainWindow)System.Windows.Application.Current.MainWindow).SchedulerRepo; }
        }

        #region Task and task group ids

        /// <summary>
        /// Returns the id of the task with this name, or -1 when no task has it.
        /// </summary>
        public static long Helper_GetTaskIdFromTaskName(string taskName)
        {
            SchedulerRepo_Task task = SchedulerRepo.Task.FirstOrDefault(t => t.Task_Name == taskName);
            return task == null ? -1 : task.Task_Id;
        }

        public static bool Helper_CheckIfTaskIdIsValid(long taskId)
        {
            return SchedulerRepo.Task.Any(t => t.Task_Id == taskId);
        }

        /// <summary>
        /// Returns the id of the task group with this name, or -1 when no group has it.
        /// </summary>
        public static long Helper_GetTaskGroupIdFromTaskGroupName(string taskGroupName)
        {
            SchedulerRepo_TaskGroup taskGroup = SchedulerRepo.TaskGroup.FirstOrDefault(t => t.TaskGroup_Name == taskGroupName);
            return taskGroup == null ? -1 : taskGroup.TaskGroup_Id;
        }

        public static bool Helper_CheckIfTaskGroupIdIsValid(long taskGroupId)
        {
            return SchedulerRepo.TaskGroup.Any(t => t.TaskGroup_Id == taskGroupId);
        }

        #endregion

        #region Available names

        // The same patterns the create handlers use ("Task" + n, "TaskGroup" + n, ...); the first
        // number whose name is not in use is taken.
        private static string Helper_GenerateAvailableName(string prefix, IEnumerable<string> namesInUse)
        {
            int n = 1;
            while (namesInUse.Contains(prefix + n))
            {
                n++;
            }
            return prefix + n;
        }

        public static string Helper_GenerateAvailableTaskName()
        {
            return Helper_GenerateAvailableName("Task", SchedulerRepo.Task.Select(t => t.Task_Name));
        }

        public static string Helper_GenerateAvailableTaskGroupName()
        {
            return Helper_GenerateAvailableName("TaskGroup", SchedulerRepo.TaskGroup.Select(t => t.TaskGroup_Name));
        }

        public static string Helper_GenerateAvailableDayGroupName()
        {
            return Helper_GenerateAvailableName("DayGroup", SchedulerRepo.DayGroup.Select(d => d.DayGroup_Name));
        }

        public static string Helper_GenerateAvailableDayScheduleName()
        {
            return Helper_GenerateAvailableName("Day Schedule ", SchedulerRepo.DaySchedule.Select(d => d.DaySchedule_Name));
        }

        #endregion

        #region GPI override day sync

        // Day group id -> name as last saved, taken before a save so renamed groups can be found.
        private static Dictionary<long, string> syncGPI_DayGroupIDRecords = new Dictionary<long, string>();

        /// <summary>
        /// GPIs (0-based) whose active or inactive action is "override day" ("sa") with this day
        /// group's ".day" file.
        /// </summary>
        public static List<int> Helper_SyncGPI_GetAssignedGPIBasedOnDayGroup(int dayGroupIndex)
        {
            string dayFile = SchedulerRepo.DayGroup[dayGroupIndex].DayGroup_Name + ".day";
            List<int> gpiList = new List<int>();
            for (int i = 0; i < MAX_NUM_GPI; i++)
            {
                if ((RepoHandler_Get.RepoGet_device_gpi_activeconfigX(i) == "sa" && RepoHandler_Get.RepoGet_device_gpi_activeactionX(i) == dayFile) ||
                    (RepoHandler_Get.RepoGet_device_gpi_inactiveconfigX(i) == "sa" && RepoHandler_Get.RepoGet_device_gpi_inactiveactionX(i) == dayFile))
                {
                    gpiList.Add(i);
                }
            }
            return gpiList;
        }

        /// <summary>
        /// Records each day group id with its name as last saved (the names the GPI actions hold).
        /// </summary>
        public static void Helper_SyncGPI_GenerateDayGroupIDRecords()
        {
            syncGPI_DayGroupIDRecords = new Dictionary<long, string>();
            foreach (SchedulerRepo_DayGroup dayGroup in Helper_RetrieveAndReturnSavedSchedulerConfigurations().DayGroup)
            {
                syncGPI_DayGroupIDRecords[dayGroup.DayGroup_Id] = dayGroup.DayGroup_Name;
            }
        }

        /// <summary>
        /// After a save, reads the saved day groups back and points every GPI override action that
        /// names a since renamed day group at its new name.
        /// </summary>
        public static void Helper_SyncGPI_ReadbackRepositoryAndUpdateAssignedOverrideDayGroupName()
        {
            foreach (SchedulerRepo_DayGroup dayGroup in Helper_RetrieveAndReturnSavedSchedulerConfigurations().DayGroup)
            {
                string oldName;
                if (!syncGPI_DayGroupIDRecords.TryGetValue(dayGroup.DayGroup_Id, out oldName) || oldName == dayGroup.DayGroup_Name)
                    continue;

                for (int i = 0; i < MAX_NUM_GPI; i++)
                {
                    if (RepoHandler_Get.RepoGet_device_gpi_activeconfigX(i) == "sa" && RepoHandler_Get.RepoGet_device_gpi_activeactionX(i) == oldName + ".day")
                        RepoHandler_Save.RepoSave_device_gpi_activeactionX(i, dayGroup.DayGroup_Name + ".day");
                    if (RepoHandler_Get.RepoGet_device_gpi_inactiveconfigX(i) == "sa" && RepoHandler_Get.RepoGet_device_gpi_inactiveactionX(i) == oldName + ".day")
                        RepoHandler_Save.RepoSave_device_gpi_inactiveactionX(i, dayGroup.DayGroup_Name + ".day");
                }
            }
            Helper_SyncGPI_GenerateDayGroupIDRecords();
        }

        #endregion

        #region Alternate day groups

        // The day of a day schedule that the tag points at: week number 0 to 3 is Week1 to Week4.
        private static SchedulerRepo_DaySchedule_WeekX_DayProperties Helper_GetDayScheduleDayFromTagData(SchedulerRepo_Schedule_TagData tag)
        {
            SchedulerRepo_DaySchedule daySchedule = SchedulerRepo.DaySchedule.FirstOrDefault(d => d.DaySchedule_Id == tag.DaySchedule_Id);
            if (daySchedule == null || tag.DaySchedule_WeekNumber < 0 || tag.DaySchedule_WeekNumber > 3)
                return null;
            SchedulerRepo_DaySchedule_WeekX week = new[] { daySchedule.DaySchedule_Week1, daySchedule.DaySchedule_Week2, daySchedule.DaySchedule_Week3, daySchedule.DaySchedule_Week4 }[tag.DaySchedule_WeekNumber];
            return new[] { week.Sunday, week.Monday, week.Tuesday, week.Wednesday, week.Thursday, week.Friday, week.Saturday }[(int)tag.DaySchedule_Day];
        }

        /// <summary>
        /// Removes the stored record of a switched day group (an appointment whose tag has an
        /// Alternate_DayGroup_Id) from its day schedule.
        /// </summary>
        public static void Helpers_RemoveAlternateAppointment(Appointment appointment)
        {
            SchedulerRepo_Schedule_TagData tag = appointment.Tag as SchedulerRepo_Schedule_TagData;
            SchedulerRepo_DaySchedule_WeekX_DayProperties day = Helper_GetDayScheduleDayFromTagData(tag);
            if (day == null)
                return;
            SchedulerRepo_AlternateAppointment alternate = day.AlternateAppointments.FirstOrDefault(a => a.StartTime == appointment.StartTime && a.Tag.Alternate_DayGroup_Id == tag.Alternate_DayGroup_Id);
            if (alternate != null)
                day.AlternateAppointments.Remove(alternate);
        }

        /// <summary>
        /// Undoes a day group switch in the day schedule: the date of the appointment is no longer
        /// skipped, so the original day group applies again.
        /// </summary>
        public static void Helpers_RemoveExclusionsFromDayScheduleWeekXDayYByTagData(SchedulerRepo_Schedule_TagData tag, Appointment appointment)
        {
            SchedulerRepo_DaySchedule_WeekX_DayProperties day = Helper_GetDayScheduleDayFromTagData(tag);
            if (day == null)
                return;
            foreach (DateTime skipped in day.SkippedRecurrences.Where(d => d.Date == appointment.StartTime.Date).ToList())
            {
                day.SkippedRecurrences.Remove(skipped);
            }
        }

        #endregion
    }
}
