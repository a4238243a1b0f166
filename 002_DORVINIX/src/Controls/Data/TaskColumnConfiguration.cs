/*
 * Declares a column configuration for tasks that adds nothing to its base class.
 */
using DORVINIX.Tasks;

namespace DORVINIX.Controls.Data
{
    public class TaskColumnConfiguration : ColumnConfiguration<Task>
    {
        public TaskColumnConfiguration()
        {

        }
    }
}
