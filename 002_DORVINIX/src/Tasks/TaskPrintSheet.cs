using System.Collections.Generic;

namespace DORVINIX.Tasks
{
    /// <summary>
    /// Represents a task information sheet.
    /// </summary>
    public class TaskPrintSheet : DORVINIX.MSOffice.PrintSheet<Task>
    {
        /// <summary>
        /// Gets the available fields.
        /// </summary>
        protected override IEnumerable<object> GetAvailableFields()
        {
            // These names are the keys passed to GetField, so they must match the field names the
            // task registers.
            return new string[] { "Name", "Priority", "Date Created", "End Time" };
        }
    }
}
