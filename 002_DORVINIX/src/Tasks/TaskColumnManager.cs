/*
 * Maps a task to its grid cell texts with the same name-matched pair of methods as the other
 * column managers, and unknown names give String.Empty.
 */
using System;
using System.Collections.Generic;
using DORVINIX.Core;

namespace DORVINIX.Tasks
{
    /// <summary>
    /// Grid columns of tasks, named after the task's information fields.
    /// </summary>
    public class TaskColumnManager : ColumnManager<Task>
    {
        protected override List<string> GetColumnNames()
        {
            return new List<string>(new string[]
            {"Name", "Priority", "Date Created", "End Time", "Groups"});
        }

        public override string GetItemData(string columnName, Task item)
        {
            switch (columnName)
            {
                case "Name":
                    return item.Name;
                case "Priority":
                    return item.Priority.ToString();
                case "Date Created":
                    // ToShortDateString follows the current culture and drops the time of day, and
                    // the End Time column loses its time the same way.
                    return item.DateCreated.ToShortDateString();
                case "End Time":
                    return item.EndTime.ToShortDateString();
                case "Groups":
                    return item.GroupManager.ToString();
                default:
                    return String.Empty;
            }
        }
    }
}
