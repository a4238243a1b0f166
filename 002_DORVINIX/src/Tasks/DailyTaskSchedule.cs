/*
 * Schedules a task every N days, counted from the day it was created, and lists the days that fall
 * in a given month.
 */
using System;
using System.Collections.Generic;

namespace DORVINIX.Tasks
{
    public class DailyTaskSchedule : TaskSchedule
    {
        int fDaysBetweenRecurrences;

        public DailyTaskSchedule (Task t, int daysBetweenRecurrences)
            : base (t)
        {
            fDaysBetweenRecurrences = daysBetweenRecurrences;
        }

        /// <summary>
        /// Steps from the creation day, time dropped, until it reaches the month, then keeps each
        /// step before the next month. Example: created on the 30th of a 31-day month with interval
        /// 3 gives the 2nd, 5th, 8th and so on in the next month. The interval must be positive for
        /// the loops to end.
        /// </summary>
        public override IList<DateTime> GetScheduledDaysForMonth (int month, int year)
        {
            List<DateTime> dates = new List<DateTime> ();

            DateTime d = fTask.DateCreated.Date;

            DateTime monthDateTime = new DateTime (year, month, 1);
            DateTime nextMonthDateTime = monthDateTime.AddMonths (1);

            while (d < monthDateTime)
            {
                d = d.AddDays (fDaysBetweenRecurrences);
            }

            while (d < nextMonthDateTime)
            {
                dates.Add (d);

                d = d.AddDays (fDaysBetweenRecurrences);
            }

            return (dates);
        }
    }
}
