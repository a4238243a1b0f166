using System;
using System.Windows.Forms;

using DORVINIX.Tasks;

namespace DORVINIX.Controls.Navigation
{
    /// <summary>
    /// Tool strip of a task shown in the information panel: the "New Group" button and a
    /// "Recurrence..." button that edits whether, and how often, the task recurs.
    /// </summary>
    public class TaskInformationToolStripManager : InformationToolStripManager
    {
        private Task fTask;
        private ToolStripSeparator fSeparator;
        private ToolStripButton fRecurrenceButton;

        public TaskInformationToolStripManager()
        {
            fSeparator = new ToolStripSeparator();
            fRecurrenceButton = new ToolStripButton("Recurrence...", DORVINIX.Properties.Resources.Task16x16_Transparent);
            fRecurrenceButton.ImageTransparentColor = System.Drawing.Color.Lime;
            fRecurrenceButton.Click += delegate(object sender, EventArgs e)
            {
                // The form writes IsRecurring and DaysBetweenRecurrences to the task itself on OK.
                Program.ControlManager.TaskRecurrenceForm.ShowDialog(fTask);
            };
        }

        /// <summary>
        /// Sets the task the recurrence button edits.
        /// </summary>
        public Task Task
        {
            set { fTask = value; }
        }

        /// <summary>
        /// New Group, a separator, then Recurrence.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            fToolStrip.Items.Add(fSeparator);
            fToolStrip.Items.Add(fRecurrenceButton);
        }

        public override void Cleanup()
        {
            base.Cleanup();
            fToolStrip.Items.Remove(fSeparator);
            fToolStrip.Items.Remove(fRecurrenceButton);
        }
    }
}
