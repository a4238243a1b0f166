/*
 * Builds a resizable window that holds one details-view list with two columns. The constructor
 * fills it with fixed rows, each pairing a part of the program with the menu path or screen where
 * it is found. A user close is turned into a hide, so the same instance can be shown again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DORVINIX.Controls
{
    /// <summary>
    /// A read-only list of the program's parts and where each is found. It is shared and shown
    /// modelessly, so closing it only hides it.
    /// </summary>
    public class HelpIndexForm : Form
    {
        ListView fIndexList;

        public HelpIndexForm()
        {
            this.Text = "Help Index";
            this.ShowInTaskbar = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(620, 330);

            this.fIndexList = new ListView();
            this.fIndexList.Name = "fIndexList";
            this.fIndexList.View = View.Details;
            this.fIndexList.FullRowSelect = true;
            this.fIndexList.LabelEdit = false;
            // Headers that raise no click and labels that cannot be edited keep the rows exactly
            // as the constructor built them.
            this.fIndexList.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            // Fill docking makes the list follow the window's size, since the default sizable
            // border is kept.
            this.fIndexList.Dock = DockStyle.Fill;
            this.fIndexList.Columns.Add("Part", 150);
            // The column widths of 150 and 450 total 600, inside the 620-pixel client width.
            this.fIndexList.Columns.Add("Where to find it", 450);

            AddEntry("Profiles", "Welcome screen before login (Create New Profile); File > Log Out returns to it");
            AddEntry("Properties", "Properties node of the profile tree; New Property in the tree's New drop-down");
            AddEntry("Open property", "Double-click a property; its tree shows Comps, Contacts, Tasks, Images, Costs");
            AddEntry("Close property", "Close button on the property tree's title bar");
            AddEntry("Contacts", "Contacts node of the profile tree or of an open property");
            AddEntry("Tasks", "Tasks node of the profile tree or of an open property");
            AddEntry("Task recurrence", "Recurrence... button on a task's tool bar");
            AddEntry("Calendar", "Calendar node of the profile tree");
            AddEntry("Comps", "Comps node of an open property; New Comp in the tree's New drop-down");
            AddEntry("Costs", "Costs node of an open property");
            AddEntry("Mortgage Calculator", "Tools > Mortgage Calculator");
            AddEntry("MAO Analyzer", "Tools > MAO Analyzer");
            AddEntry("Editing", "Edit menu and the main tool bar: cut, copy, paste, delete, undo, redo");
            AddEntry("Save and print", "Save and Print buttons of the main tool bar");

            this.Controls.Add(this.fIndexList);
        }

        /// <summary>
        /// Each call appends one row: the part becomes the item text and the location a subitem in
        /// the second column. Rows keep the order of the calls.
        /// </summary>
        private void AddEntry(string part, string location)
        {
            ListViewItem item = new ListViewItem(part);
            item.SubItems.Add(location);
            this.fIndexList.Items.Add(item);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            // Only user closes are cancelled. Closes caused by shutdown, the task manager or the
            // application exiting pass through, so the form is disposed with the program.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
    }
}
