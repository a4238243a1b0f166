/*
 * Grid type for tasks, named task and tasks, whose delete removes the selected tasks from the
 * profile's task list.
 */
using System.Collections.Generic;
using DORVINIX.Tasks;

namespace DORVINIX.UI.Types
{
    public class TaskDataGridViewType : DataGridViewType<Task>
    {
        public TaskDataGridViewType (Clipboard storage)
            : base (storage, "task", "tasks")
        {
        }

        public override void DeleteSelectedItems ()
        {
            foreach (System.Windows.Forms.DataGridViewRow r in fActiveObject.DataGridView.SelectedRows)
            {
                // Rows whose Tag isn't a Task are skipped. Each task also leaves the active
                // navigation tree, but the grid row itself is not removed here.
                if (r.Tag is Task)
                {
                    Task t = (Task)r.Tag;

                    Program.ActiveUserProfile.TaskList.Remove (t);

                    Program.ControlManager.ActiveNavigationTree.RemoveItem (t);
                }
            }
        }
    }
}
