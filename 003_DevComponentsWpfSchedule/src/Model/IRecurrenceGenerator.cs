/*
 * A contract for adding a recurrence's occurrences between two dates to a subset collection, with
 * one method per daily, weekly, monthly or yearly pattern.
 */
using System;

namespace DevComponents.WpfSchedule.Model
{
    internal interface IRecurrenceGenerator
    {
        /// <summary>
        /// Returns nothing, so output can only go into subsetCollection.
        /// </summary>
        void GenerateDailyRecurrence(AppointmentSubsetCollection subsetCollection, AppointmentRecurrence recurrence, DateTime startDate, DateTime endDate);
        void GenerateWeeklyRecurrence(AppointmentSubsetCollection subsetCollection, AppointmentRecurrence recurrence, DateTime startDate, DateTime endDate);
        void GenerateMonthlyRecurrence(AppointmentSubsetCollection subsetCollection, AppointmentRecurrence recurrence, DateTime startDate, DateTime endDate);
        void GenerateYearlyRecurrence(AppointmentSubsetCollection subsetCollection, AppointmentRecurrence recurrence, DateTime startDate, DateTime endDate);
    }
}
