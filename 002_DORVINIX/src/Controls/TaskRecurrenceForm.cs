/*
 * Builds its controls in code: a Recurring check box, a days box that is enabled only while that
 * box is checked, and OK and Cancel buttons. ShowDialog(Task) loads the task into the controls and
 * runs the form modally. It writes both values back only when the result is OK. Cancel, Escape or
 * closing the window leave the task as it was.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DORVINIX.Tasks;

namespace DORVINIX.Controls
{
    /// <summary>
    /// Edits whether a task recurs and how many days lie between its recurrences.
    /// </summary>
    public class TaskRecurrenceForm : Form
    {
        CheckBox fRecurringBox;
        NumericUpDown fDaysBox;
        Button fOkButton;
        Button fCancelButton;

        public TaskRecurrenceForm()
        {
            this.Text = "Task Recurrence";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(300, 110);

            this.fRecurringBox = new CheckBox();
            this.fRecurringBox.Name = "fRecurringBox";
            this.fRecurringBox.Text = "Recurring";
            this.fRecurringBox.AutoSize = true;
            this.fRecurringBox.Location = new Point(12, 12);
            // The handler reads fDaysBox only when the check state changes, which happens after
            // the constructor has created the box, so attaching it first does not matter.
            this.fRecurringBox.CheckedChanged += delegate(object sender, EventArgs e)
            {
                this.fDaysBox.Enabled = this.fRecurringBox.Checked;
            };

            this.fDaysBox = new NumericUpDown();
            this.fDaysBox.Name = "fDaysBox";
            // The bounds limit the interval to 1 to 3650 days; assigning Value outside them
            // throws, which is why ShowDialog clamps the task's interval before loading it, e.g. 0
            // becomes 1 and 5000 becomes 3650.
            this.fDaysBox.Minimum = 1;
            this.fDaysBox.Maximum = 3650;
            this.fDaysBox.Location = new Point(180, 40);
            this.fDaysBox.Width = 70;
            // Starts disabled to match the unchecked box, since no CheckedChanged fires for the
            // initial state.
            this.fDaysBox.Enabled = false;

            Label daysLabel = new Label();
            daysLabel.Text = "Days between recurrences:";
            daysLabel.AutoSize = true;
            daysLabel.Location = new Point(12, 43);

            this.fOkButton = new Button();
            this.fOkButton.Name = "fOkButton";
            this.fOkButton.Text = "OK";
            // A button with a DialogResult ends the modal loop with that result when clicked, so
            // neither button needs a Click handler.
            this.fOkButton.DialogResult = DialogResult.OK;
            this.fOkButton.Location = new Point(132, 76);

            this.fCancelButton = new Button();
            this.fCancelButton.Name = "fCancelButton";
            this.fCancelButton.Text = "Cancel";
            this.fCancelButton.DialogResult = DialogResult.Cancel;
            this.fCancelButton.Location = new Point(213, 76);

            this.Controls.Add(this.fRecurringBox);
            this.Controls.Add(daysLabel);
            this.Controls.Add(this.fDaysBox);
            this.Controls.Add(this.fOkButton);
            this.Controls.Add(this.fCancelButton);

            // Maps Enter to OK and Escape to Cancel.
            this.AcceptButton = this.fOkButton;
            this.CancelButton = this.fCancelButton;
        }

        /// <summary>
        /// Shows the task's recurrence and writes the choice back to the task on OK.
        /// </summary>
        public DialogResult ShowDialog(Task task)
        {
            this.fRecurringBox.Checked = task.IsRecurring;
            this.fDaysBox.Enabled = task.IsRecurring;
            // The task accepts an interval of 0, which the box cannot show.
            this.fDaysBox.Value = Math.Min(Math.Max(task.DaysBetweenRecurrences, 1), 3650);

            DialogResult result = this.ShowDialog();
            if (result == DialogResult.OK)
            {
                task.IsRecurring = this.fRecurringBox.Checked;
                // The interval is written even when Recurring is unchecked, so a task stored with
                // 0 days comes back with 1 after OK; the cast is exact because the box holds whole
                // numbers from 1 to 3650.
                task.DaysBetweenRecurrences = (int)this.fDaysBox.Value;
            }

            return result;
        }
    }
}
