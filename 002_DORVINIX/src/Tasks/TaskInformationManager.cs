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
            Groups["Basic"]["Name"].ValueChanging += delegate(object newValue, EventArgs e)
            {
                task.Name = (string)newValue;
            };

            Groups["Basic"].Add(new TaskPriorityInformationField("Basic", "Priority", task.Priority));
            Groups["Basic"]["Priority"].ValueChanging += delegate(object newValue, EventArgs e)
            {
                task.Priority = (Priority)newValue;
            };

            Groups["Basic"].Add(new DateTimeInformationField("Basic", "Date Created", task.DateCreated));
            Groups["Basic"]["Date Created"].ValueChanging += delegate(object newValue, EventArgs e)
            {
                task.DateCreated = (DateTime)newValue;
            };

            Groups["Basic"].Add(new DateTimeInformationField("Basic", "End Time", task.EndTime));
            Groups["Basic"]["End Time"].ValueChanging += delegate(object newValue, EventArgs e)
            {
                task.EndTime = (DateTime)newValue;
            };

            Groups["Basic"].Add(new StringListInformationField("Basic", "Groups", StringList.Parse(task.GroupManager.ToString())));
            Groups["Basic"]["Groups"].ValueChanging += delegate(object newValue, EventArgs e)
            {
                task.GroupManager.Clear();
                task.GroupManager.JoinAll((StringList)newValue);
            };
        }
    }
}
