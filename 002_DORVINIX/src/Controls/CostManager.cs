using System;
using System.Collections.Generic;
using DORVINIX.Finance;
using System.Windows.Forms;
using DORVINIX.Core;

namespace DORVINIX.Controls
{
    /// <summary>
    /// Manages the input of data for costs and cost groups.
    /// </summary>
    public class CostManager
    {
        /// <summary>
        /// Represents the method that handles creating new costs.
        /// </summary>
        public event EventHandler NewCostStarted;

        /// <summary>
        /// Represents the method that handles creating new cost groups.
        /// </summary>
        public event EventHandler NewCostGroupStarted;

        /// <summary>
        /// Occurs when a cost group is going to be edited.
        /// </summary>
        public event EventHandler CostGroupEditStarted;

        /// <summary>
        /// Occurs when a cost is going to be edited.
        /// </summary>
        public event EventHandler CostEditStarted;

        /// <summary>
        /// Occurs when the editing of a cost will be cancelled.
        /// </summary>
        public event EventHandler CostEditCancelled;

        /// <summary>
        /// Occurs when the editing of a cost group will be cancelled.
        /// </summary>
        public event EventHandler CostGroupEditCancelled;

        /// <summary>
        /// Occurs when a cost is selected.
        /// </summary>
        public event EventHandler CostSelected;

        /// <summary>
        /// Occurs when a cost group is selected.
        /// </summary>
        public event EventHandler CostGroupSelected;

        /// <summary>
        /// Occurs when cost edit data is accepted.
        /// </summary>
        public event EventHandler CostEditSaved;

        /// <summary>
        /// Occurs when cost group edit data is accpeted.
        /// </summary>
        public event EventHandler CostGroupEditSaved;

        /// <summary>
        /// At most one of these is non-null after a selection: each Select method clears the other.
        /// </summary>
        private Cost fSelectedCost;
        private CostGroup fSelectedCostGroup;

        /// <summary>
        /// Adds a cost.
        /// </summary>
        public void AddCost()
        {
            if (NewCostStarted != null)
            {
                // Handlers get a null sender because nothing exists yet to pass.
                NewCostStarted(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Adds a cost group.
        /// </summary>
        public void AddCostGroup()
        {
            if (NewCostGroupStarted != null)
            {
                NewCostGroupStarted(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Deletes the selected cost group.
        /// </summary>
        public void DeleteCostGroup()
        {
            // Needs a selected group; with a cost selected the group field is null and this throws.
            // The root group has no parent to be deleted from, as its Edit menu says.
            if (fSelectedCostGroup.Parent == null)
                return;
            DialogResult result = MessageBox.Show("Are you sure you want to delete the Cost Group '" + fSelectedCostGroup.Name +
                "' ?\nAll children groups and costs will also be deleted.", "Confirm Cost Group Delete",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.Yes)
            {
                // Removing the group from its parent takes its child groups and costs with it, as
                // the prompt warns.
                fSelectedCostGroup.Parent.Remove(fSelectedCostGroup);
            }
        }

        /// <summary>
        /// Prints the selected cost group.
        /// </summary>
        public void PrintCostGroup()
        {
            List<List<string>> rows = new List<List<string>>();
            AddPrintRows(fSelectedCostGroup, string.Empty, rows);
            Program.ControlManager.PrintRows(new List<string>(new string[] { "Name", "Amount" }), rows);
        }

        /// <summary>
        /// Adds a line for the group, with its total, then the lines of its groups and costs in
        /// the order of the cost tree, each indented one step further.
        /// </summary>
        private static void AddPrintRows(CostGroup group, string indent, List<List<string>> rows)
        {
            rows.Add(new List<string>(new string[] { indent + group.Name, group.GetTotal().ToString(true, true) }));
            foreach (CostGroup g in group.CostGroups)
            {
                AddPrintRows(g, indent + "    ", rows);
            }
            foreach (Cost c in group)
            {
                rows.Add(new List<string>(new string[] { indent + "    " + c.Name, c.Amount.ToString(true, true) }));
            }
        }

        /// <summary>
        /// Edits the selected cost.
        /// </summary>
        public void EditCost()
        {
            if (CostEditStarted != null)
            {
                // Raised even if no cost is selected, in which case the sender is null.
                CostEditStarted(fSelectedCost, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Edits the selected cost or cost group.
        /// </summary>
        public void Edit()
        {
            // A selected cost wins; otherwise the group is edited, and its sender may be null if
            // nothing was selected.
            if (fSelectedCost != null)
            {
                if (CostEditStarted != null)
                {
                    CostEditStarted(fSelectedCost, EventArgs.Empty);
                }
            }
            else if (CostGroupEditStarted != null)
            {
                CostGroupEditStarted(fSelectedCostGroup, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Deletes the selected cost.
        /// </summary>
        public void DeleteCost()
        {
            // Needs a selected cost with a parent; with a group selected the cost field is null
            // and this throws.
            DialogResult result = MessageBox.Show("Are you sure you want to delete the Cost '" + fSelectedCost.Name +
                "' ?", "Confirm Cost Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.Yes)
            {
                fSelectedCost.Parent.Remove(fSelectedCost);
            }
        }

        /// <summary>
        /// Cancels all edit operations that are currently underway.
        /// </summary>
        public void CancelEdit()
        {
            // A null cost selection is taken to mean group editing, including when nothing is
            // selected at all.
            if (fSelectedCost == null)
            {
                if (CostGroupEditCancelled != null)
                {
                    CostGroupEditCancelled(null, EventArgs.Empty);
                }
            }
            else if (CostEditCancelled != null)
            {
                CostEditCancelled(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Selects the cost group.
        /// </summary>
        /// <param name="g">The g.</param>
        public void SelectCostGroup(CostGroup g)
        {
            fSelectedCost = null;
            fSelectedCostGroup = g;
            // The active object is set before the event is raised, so handlers already see the new
            // selection.
            Program.UIManager.ActiveObject = fSelectedCostGroup;
            if (CostGroupSelected != null)
            {
                CostGroupSelected(fSelectedCostGroup, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Selects the cost.
        /// </summary>
        /// <param name="c">The c.</param>
        public void SelectCost(Cost c)
        {
            // The group is cleared first so Edit and CancelEdit route to the cost.
            fSelectedCostGroup = null;
            fSelectedCost = c;
            Program.UIManager.ActiveObject = fSelectedCost;
            if (CostSelected != null)
            {
                CostSelected(fSelectedCost, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Saves the cost group edit.
        /// </summary>
        public void SaveCostGroupEdit()
        {
            if (CostGroupEditSaved != null)
            {
                CostGroupEditSaved(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Saves the cost edit.
        /// </summary>
        public void SaveCostEdit()
        {
            if (CostEditSaved != null)
            {
                CostEditSaved(null, EventArgs.Empty);
            }
        }
    }
}
