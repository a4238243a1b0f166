/*
 * Accepts tasks that end before the first day of next month, found by stepping forward from today
 * one day at a time; on 30 March the loop stops at 1 April.
 */
using System;
using DORVINIX.Core;

namespace DORVINIX.Tasks
{
    public class MonthTaskSelectionCriteria : IObjectSelectionCriteria<Task>
    {
        public bool SatisfiedBy(Task item)
        {
            DateTime firstOfNextMonth = DateTime.Today;
            while (firstOfNextMonth.Month == DateTime.Today.Month)
                firstOfNextMonth = firstOfNextMonth.AddDays(1);
            return item.EndTime.Date < firstOfNextMonth.Date;
        }
    }
}
