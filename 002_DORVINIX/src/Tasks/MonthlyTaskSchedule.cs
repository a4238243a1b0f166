namespace DORVINIX.Tasks
{
    /// <summary>
    /// Base for schedules that recur every given number of months; subclasses choose the days
    /// within a month.
    /// </summary>
    public abstract class MonthlyTaskSchedule : TaskSchedule
    {
        protected int fMonthsBetweenRecurrences;

        protected MonthlyTaskSchedule(Task t, int monthsBetween)
            : base(t)
        {
            fMonthsBetweenRecurrences = monthsBetween;
        }
    }
}
