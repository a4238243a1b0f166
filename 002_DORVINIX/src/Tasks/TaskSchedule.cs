/*
 * Base for recurrence rules: it keeps the task and leaves each subclass to list its days in a
 * month.
 */
using System;
using System.Collections.Generic;

namespace DORVINIX.Tasks
{
    public abstract class TaskSchedule
    {
        protected Task fTask;

        public TaskSchedule (Task t)
        {
            fTask = t;
        }

        public abstract IList<DateTime> GetScheduledDaysForMonth (int month, int year);
    }
}
