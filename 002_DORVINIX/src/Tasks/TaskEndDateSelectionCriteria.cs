/*
 * Selects tasks whose end falls on or before a given day, comparing dates only, so a task ending 5
 * March 23:00 passes a 5 March 00:00 limit.
 */
using System;
using DORVINIX.Core;

namespace DORVINIX.Tasks
{
    public class TaskEndDateSelectionCriteria : IObjectSelectionCriteria<Task>
    {
        private DateTime fEnd;

        public TaskEndDateSelectionCriteria(DateTime end)
        {
            fEnd = end;
        }

        #region IObjectSelectionCriteria Members

        public bool SatisfiedBy(Task item)
        {
            // Both lines only print to the console; the result depends on the return line alone.
            Console.WriteLine(item.EndTime.ToShortDateString());
            Console.WriteLine(item.EndTime.Date <= fEnd.Date);
            return item.EndTime.Date <= fEnd.Date;
        }

        #endregion
    }
}
