using System;
using DORVINIX.Core;

namespace DORVINIX.Tasks
{
    public class MonthTaskSelectionCriteria : IObjectSelectionCriteria<Task>
    {
        public bool SatisfiedBy(Task item)
        {
            DateTime endOfMonth = DateTime.Today;
            while (endOfMonth.Month == DateTime.Today.Month)
                endOfMonth = endOfMonth.AddDays(1);
            return item.EndTime.Date < endOfMonth.Date;
        }
    }
}
