using System;
using System.Collections.Generic;

using DORVINIX.Core;

namespace DORVINIX.Tasks
{
    /// <summary>
    /// A NumberedDayMonthlyTaskSchedule schedules a task on a specific day of the month.
    /// </summary>
    public class NumberedDayMonthlyTaskSchedule : MonthlyTaskSchedule
    {
        private int fDayOfMonth;
        /// <summary>
        /// Initializes a new instance of the NumberedDayMonthlyTaskSchedule class.
        /// </summary>
        /// <param name="t">The task being scheduled.</param>
        /// <param name="monthsBetween">The number of months between occurrences.</param>
        /// <param name="dayOfMonth">The numerical day of the month the task will be 
        /// scheduled on.</param>
        public NumberedDayMonthlyTaskSchedule(Task t, Int32 monthsBetween, Int32 dayOfMonth)
            :base(t, monthsBetween)
        {
            fDayOfMonth = dayOfMonth;
        }
        /// <summary>
        /// Gets an IList of DateTimes containing the days an occurrance of the task in the given
        /// month and year.
        /// </summary>
        /// <param name="month">The month of the scheduled occurrance.</param>
        /// <param name="year">The year of the scheduled occurrance.</param>
        /// <returns>An IList of DateTimes containing an occurrances of the task in the given
        /// month and year.</returns>
        public override IList<DateTime> GetScheduledDaysForMonth(int month, int year)
        {
            // A day past the end of a shorter month falls on its last day, e.g. day 31 on April 30.
            DateTime day = new DateTime(year, month, Math.Min(fDayOfMonth, DateTime.DaysInMonth(year, month)));
            // The months are counted from the month the task was created in, from its creation
            // date on.
            int months = (year - fTask.DateCreated.Year) * 12 + month - fTask.DateCreated.Month;
            if (months % fMonthsBetweenRecurrences != 0 || day < fTask.DateCreated.Date)
                return new List<DateTime>();
            return new List<DateTime>(new DateTime[]{day});
        }
    }
}
