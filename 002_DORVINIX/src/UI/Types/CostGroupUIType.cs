/*
 * Decides which file and edit commands apply to a selected cost group and carries them out. The
 * constructor sets defaults, and AfterObjectSet adjusts them for each group: Cut and Delete need a
 * parent, and Paste needs a Cost or CostGroup on the shared clipboard. Cut gives the group itself
 * to the clipboard and detaches it, while Copy gives the clipboard a copy. Paste adds a further
 * copy of whatever the clipboard returns, so the tree gets a copy rather than the clipboard's own
 * object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DORVINIX.Core;
using DORVINIX.Finance;

namespace DORVINIX.UI.Types
{
    public class CostGroupUIType : UIType<CostGroup>
    {
        public CostGroupUIType(Clipboard storage)
            : base(storage)
        {
            fFileMenuOptions.PrintEnabled = true;

            fEditMenuOptions.UndoEnabled = false;
            fEditMenuOptions.RedoEnabled = false;
            fEditMenuOptions.CutEnabled = true;
            fEditMenuOptions.CopyEnabled = true;
            fEditMenuOptions.PasteEnabled = false;
            fEditMenuOptions.DeleteEnabled = true;
            fEditMenuOptions.SelectAllEnabled = false;
            fEditMenuOptions.FindEnabled = true;
        }

        protected override void AfterObjectSet()
        {
            // The root group has no parent to be cut or deleted from.
            fEditMenuOptions.CutEnabled = fActiveObject.Parent != null;
            fEditMenuOptions.DeleteEnabled = fActiveObject.Parent != null;
            if (fClipboard.GetDataType() == typeof(Cost) || fClipboard.GetDataType() == typeof(CostGroup))
                fEditMenuOptions.PasteEnabled = true;
            else
                fEditMenuOptions.PasteEnabled = false;
        }

        /// <summary>
        /// Undo, Redo and SelectAll are turned off in the constructor and never turned back on
        /// here, so these methods throw only if called anyway.
        /// </summary>
        public override void Undo()
        {
            throw new InvalidOperationException("CostGroup 'Undo' functionality is undefined.  This operation should not have been possible");
        }

        public override void Redo()
        {
            throw new InvalidOperationException("CostGroup 'Redo' functionality is undefined.  This operation should not have been possible");
        }

        public override void Cut()
        {
            // After a cut, the next Paste anywhere receives this group once. Clipboard.GetData
            // clears cut data, and the resulting Emptied event turns Paste off in the UI manager.
            fClipboard.Cut(fActiveObject);
            fActiveObject.Parent.Remove(fActiveObject);
            // The removal selects another node, whose own UI type decides whether Paste is offered.
        }

        public override void Copy()
        {
            fClipboard.Copy(fActiveObject.Copy());
            // Turns Paste on in the UI manager's menu options right away, without waiting for
            // another selection to run AfterObjectSet again.
            Program.UIManager.EditMenuOptions.PasteEnabled = true;
        }

        public override void Paste()
        {
            // GetDataType is checked before GetData, because calling GetData on cut data clears
            // the clipboard.
            if (fClipboard.GetDataType() == typeof(Cost))
                fActiveObject.Add(((Cost)fClipboard.GetData()).Copy());
            else if (fClipboard.GetDataType() == typeof(CostGroup))
                fActiveObject.Add(((CostGroup)fClipboard.GetData()).Copy());
        }

        public override void Delete()
        {
            // No is the default button, so pressing Enter keeps the group.
            DialogResult result = MessageBox.Show("Are you sure you want to delete the Cost Group '" + fActiveObject.Name + "' ?\n" +
                "All children Groups and Costs will also be deleted.",
                "Confirm Cost Group Removal", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.Yes)
                fActiveObject.Parent.Remove(fActiveObject);
        }

        public override void SelectAll()
        {
            throw new InvalidOperationException("CostGroup 'SelectAll' functionality is undefined.  This operation should not have been possible");
        }

        /// <summary>
        /// Asks for a name and selects the first group or cost below this group, in tree order,
        /// whose name contains it, ignoring case.
        /// </summary>
        public override void Find()
        {
            DialogResult result = Program.ControlManager.NewStringForm.ShowDialog("Find", "Name:");
            if (result == DialogResult.OK)
            {
                string text = Program.ControlManager.NewStringForm.String;
                if (!Program.ControlManager.PropertyNavigationTreeView.CostTreeView.SelectBelow(text))
                    MessageBox.Show("No group or cost below '" + fActiveObject.Name + "' has a name containing '" + text + "'.",
                        "Find", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        public override void Print()
        {
            Program.CostManager.PrintCostGroup();
        }
    }
}
