using System;

using Galvevex;

using DORVINIX.Core;

namespace DORVINIX.Tasks
{
    /// <summary>
    /// The information of a task, in one "Basic" group. Each field writes its changes back into
    /// the task, and the profile file keeps a task's name, priority, dates and groups only through
    /// these fields.
    /// </summary>
    public class TaskInformationManager : InformationManager
    {
        public TaskInformationManager(Task task)
        {
            Add(new InformationGroup("Basic"));

            Groups["Basic"].Add("Name", task.Name);
            Groups["Basic"]["Name"].ValueChanged += delegate(object newValue, EventArgs e)
            {
                task.Name = (string)newValue;
            };

            Groups["Basic"].Add(new TaskPriorityInformationField("Basic", "Priority", task.Priority));
            Groups["Basic"]["Priority"].ValueChanged += delegate(object newValue, EventArgs e)
            {
                task.Priority = (Priority)newValue;
            };

            Groups["Basic"].Add(new DateTimeInformationField("Basic", "Date Created", task.DateCreated));
            Groups["Basic"]["Date Created"].ValueChanged += delegate(object newValue, EventArgs e)
            {
                task.DateCreated = (DateTime)newValue;
            };

            Groups["Basic"].Add(new DateTimeInformationField("Basic", "End Time", task.EndTime));
            Groups["Basic"]["End Time"].ValueChanged += delegate(object newValue, EventArgs e)
            {
                task.EndTime = (DateTime)newValue;
            };

            Groups["Basic"].Add(new StringListInformationField("Basic", "Groups", StringList.Parse(task.GroupManager.ToString())));
            Groups["Basic"]["Groups"].ValueChanged += delegate(object newValue, EventArgs e)
            {
                task.GroupManager.Clear();
                task.GroupManager.JoinAll((StringList)newValue);
            };
        }
    }
}
