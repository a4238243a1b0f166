using System;

namespace DORVINIX.Tasks
{
    public class WeekdayTaskSchedule : TaskSchedule
    {
        public WeekdayTaskSchedule(Task t)
            : base(t)
        {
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
