using System;
using System.Collections.Generic;

namespace DORVINIX.Tasks
{
    public class WeekdayTaskSchedule : TaskSchedule
    {
        public WeekdayTaskSchedule(Task t)
            : base(t)
        {
        }

        /// <summary>
        /// Every Monday to Friday of the month, from the day the task was created on, as
        /// DailyTaskSchedule counts its days. Months before the creation date give an empty list.
        /// </summary>
        public override IList<DateTime> GetScheduledDaysForMonth(int month, int year)
        {
            List<DateTime> dates = new List<DateTime>();

            DateTime d = new DateTime(year, month, 1);
            DateTime nextMonth = d.AddMonths(1);

            if (d < fTask.DateCreated.Date)
                d = fTask.DateCreated.Date;

            while (d < nextMonth)
            {
                if (IsWeekday(d.DayOfWeek))
                    dates.Add(d);
                d = d.AddDays(1);
            }

            return dates;
        }

        /// <summary>
        /// Only Saturday and Sunday count as non-weekdays.
        /// </summary>
        private bool IsWeekday(DayOfWeek dow)
        {
            return dow != DayOfWeek.Saturday && dow != DayOfWeek.Sunday;
        }
    }
}
