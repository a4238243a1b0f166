/*
 * Accepts a task whose end date is on or before the date seven days from today. Tasks that ended
 * earlier also match.
 */
using System;
using DORVINIX.Core;

namespace DORVINIX.Tasks
{
    public class WeekTaskSelectionCriteria : IObjectSelectionCriteria<Task>
    {
        public Boolean SatisfiedBy(Task item)
        {
            DateTime endTime = item.EndTime;
            return (endTime.Date <= DateTime.Today.AddDays(7).Date);
        }
    }
}
