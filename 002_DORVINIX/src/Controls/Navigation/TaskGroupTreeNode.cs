/*
 * Organises tasks under the shared group tree and adds two task-only groupings: by due-date window
 * and by priority. Both feed fixed group names, and a predicate that matches a task to a name,
 * into the base SortBy, which builds one grid node per name. Each task leaf built by GetItemNode
 * shares one information panel and one information tool strip, which the leaf points at its own
 * task just before it is shown. The nested tool strip manager keeps the grid's selected tasks so
 * its print button prints exactly those.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using DORVINIX.Controls;
using DORVINIX.Tasks;
using DORVINIX.Core;
using DORVINIX.Controls.Data;
using Galvevex;

using DORVINIX;

namespace DORVINIX.Controls.Navigation
{
    /// <summary>
    /// TaskGroupTreeNode is a <see cref="GroupTreeNode<typeparamref name="Task"/>>"/> that holds <see cref="Task"/>s.
    /// </summary>
    public class TaskGroupTreeNode : GroupTreeNode<Task>
    {
        /// <summary>
        /// A ToolStripManager for managing new Tasks.
        /// </summary>
        public class TaskGroupTreeNodeToolStripManager : ToolStripManager, IDataGridViewListener
        {
            /// <summary>
            /// Refilled from scratch on every grid selection change; holds only rows whose Tag is a
            /// Task.
            /// </summary>
            private List<Task> fTasks;

            private ToolStripButton fNewTaskButton;
            private ToolStripButton fPrintButton;
            private ToolStripSeparator fSeparator;

            /// <summary>
            /// Initializes a new TaskGroupTreeNodeToolStripManager.
            /// </summary>
            public TaskGroupTreeNodeToolStripManager()
            {
                fTasks = new List<Task>();

                fNewTaskButton = new ToolStripButton("New Task", Properties.Resources.Task16x16_Transparent);
                fNewTaskButton.ImageTransparentColor = Color.Lime;
                fNewTaskButton.Click += (b, c) =>
                    {
                        // A new task is created through the application's UI manager rather than
                        // added to this node directly.
                        Program.UIManager.NewTask();
                    };

                fPrintButton = new ToolStripButton("Print Task Sheet", Properties.Resources.PrintIcon);
                fPrintButton.ImageTransparentColor = Color.Lime;
                fPrintButton.Click += (b, c) =>
                    {
                        TaskPrintSheet tps = new TaskPrintSheet();
                        // Prints whatever the last selection change left in fTasks; with nothing
                        // selected the sheet gets no objects.
                        tps.Objects.AddRange(fTasks);
                        tps.Print();
                    };

                fSeparator = new ToolStripSeparator();
            }

            /// <summary>
            /// Adds the control to the ToolStrip
            /// </summary>
            public override void Initialize()
            {
                // Cleanup removes these same three items, so the two methods must stay paired.
                fToolStrip.Items.Add(fNewTaskButton);
                fToolStrip.Items.Add(fSeparator);
                fToolStrip.Items.Add(fPrintButton);
            }

            /// <summary>
            /// Removes the control from the ToolStrip
            /// </summary>
            public override void Cleanup()
            {
                fToolStrip.Items.Remove(fNewTaskButton);
                fToolStrip.Items.Remove(fSeparator);
                fToolStrip.Items.Remove(fPrintButton);
            }

            #region IDataGridViewListener

            public void OnDataGridViewSelectionChanged(DataGridView dgv)
            {
                // Clearing first means the list mirrors only the current selection, not every row
                // ever selected.
                fTasks.Clear();
                foreach (DataGridViewRow row in dgv.SelectedRows)
                {
                    // Rows with any other Tag, or none, are skipped, so the print sheet only ever
                    // receives tasks.
                    if (row.Tag is Task)
                    {
                        fTasks.Add((Task)row.Tag);
                    }
                }
            }

            #endregion
        }

        private TaskInformationToolStripManager fTaskInformationToolStripManager;

        /// <summary>
        /// Initializes a new TaskGroupTreeNode
        /// </summary>
        public TaskGroupTreeNode()
            : base("Tasks")
        {
            // create the toolstipmanager for holding information about the specific
            // task (appointment)
            fTaskInformationToolStripManager = new TaskInformationToolStripManager();

            // set the ToolStripManager for the main window
            fMainWindowManager.ToolStripManager = new TaskGroupTreeNodeToolStripManager();

            this.ImageIndex = 7;
            this.SelectedImageIndex = 7;
        }

        protected override void GetItemSorters(List<ItemSorter> sorters)
        {
            // These follow the "Group" sorter that the base constructor adds first, so the menu
            // reads Group, Due Date, Priority, and Group starts checked.
            sorters.Add(new ItemSorter("Due Date", SortByEndTime));
            sorters.Add(new ItemSorter("Priority", SortByPriority));
        }

        protected override void PrintButtonClicked(Object sender, EventArgs e)
        {
            TaskPrintSheet tps = new TaskPrintSheet();
            tps.Objects.Clear();
            // The cast throws unless the sender passed with the event is a List<Task>.
            tps.Objects.AddRange((List<Task>)sender);
            tps.Print();
        }

        protected override TreeNode GetItemNode(Task item)
        {
            // create a node for each item and hook the events
            MainWindowTreeNode taskNode = new MainWindowTreeNode();

            MainWindowManager taskMWM = new MainWindowManager();
            taskNode.Text = item.Name;
            taskMWM.Title = "Task: " + item.Name;
            taskMWM.ToolStripManager = fTaskInformationToolStripManager;
            // Every task leaf uses the same panel and tool strip manager, so they show whichever
            // task was prepared last.
            taskMWM.Control = Program.ControlManager.InformationPanel;
            taskNode.MainWindowManager = taskMWM;
            taskNode.ImageIndex = 7;
            taskNode.SelectedImageIndex = 7;
            taskNode.Tag = item;
            // Reads the task back from Tag each time, so the panel and tool strip are retargeted
            // only when this leaf is about to be shown.
            taskNode.PreparingData += (b, c) =>
            {
                Program.ControlManager.InformationPanel.Object = (Task)taskNode.Tag;
                Program.ControlManager.InformationPanel.ConfigureData();
                fTaskInformationToolStripManager.Task = (Task)taskNode.Tag;
                fTaskInformationToolStripManager.InformationObject = (Task)taskNode.Tag;
            };
            return taskNode;
        }

        /// <summary>
        /// Sorts the Items by EndTime
        /// </summary>
        public void SortByEndTime()
        {
            List<string> groups = new List<string>();
            groups.Add("Tomorrow");
            groups.Add("Next 2 Days");
            groups.Add("Next 7 Days");
            groups.Add("Next 14 Days");
            groups.Add("Next 30 Days");

            // Passing null leaves the groups in the order listed instead of sorting them
            // alphabetically.
            SortBy("Due Date", "Due Dates", groups, IsTaskInDueDateGroup, null);
        }

        /// <summary>
        /// Sorts the Items by Priority
        /// </summary>
        public void SortByPriority()
        {
            List<string> groups = new List<string>();
            // Names must equal Priority.ToString() exactly; a task whose priority prints as
            // anything else falls into no group.
            groups.Add("High");
            groups.Add("Normal");
            groups.Add("Low");

            SortBy("Priority", "Priorities", groups, IsTaskOfSpecifiedPriority, null);
        }

        private int NodePrioritySorter(TreeNode n1, TreeNode n2)
        {
            Priority p1 = (Priority)Enum.Parse(typeof(Priority), n1.Text);
            Priority p2 = (Priority)Enum.Parse(typeof(Priority), n2.Text);

            if (p1 < p2)
                return 1;
            else if (p1 == p2)
                return 0;
            else
                return -1;
        }

        private bool IsTaskOfSpecifiedPriority(Task t, string priority)
        {
            return t.Priority.ToString() == priority;
        }

        private bool IsTaskInDueDateGroup(Task t, string group)
        {
            switch (group)
            {
                case "Tomorrow":
                    // Windows are cumulative cut-offs from midnight today, not separate bands:
                    // "Tomorrow" means due before tomorrow's midnight. A task due 1.5 days from
                    // midnight today fails "Tomorrow" but appears under all four later groups.
                    // Overdue tasks appear in all five, and tasks due 30 or more days out in none.
                    return t.EndTime < DateTime.Today.AddDays(1);

                case "Next 2 Days":
                    return t.EndTime < DateTime.Today.AddDays(2);

                case "Next 7 Days":
                    return t.EndTime < DateTime.Today.AddDays(7);

                case "Next 14 Days":
                    return t.EndTime < DateTime.Today.AddDays(14);

                case "Next 30 Days":
                    return t.EndTime < DateTime.Today.AddDays(30);
            }
            // A group name not listed above matches no task.
            return false;
        }
    }
}
