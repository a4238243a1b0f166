using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DORVINIX.Finance;
using DORVINIX.Core;


namespace DORVINIX.UI.Types
{
    /// <summary>
    /// Edit-menu handler for a cost. It supports cut, copy and delete; the other actions throw
    /// InvalidOperationException.
    /// </summary>
    public class CostUIType : UIType<Cost>
    {
        public CostUIType(Clipboard storage)
            : base(storage)
        {
            fFileMenuOptions.PrintEnabled = false;

            fEditMenuOptions.UndoEnabled = false;
            fEditMenuOptions.RedoEnabled = false;
            fEditMenuOptions.CutEnabled = true;
            fEditMenuOptions.CopyEnabled = true;
            fEditMenuOptions.PasteEnabled = false;
            fEditMenuOptions.DeleteEnabled = true;
            fEditMenuOptions.SelectAllEnabled = false;
            fEditMenuOptions.FindEnabled = false;
        }

        public override void Undo()
        {
            throw new InvalidOperationException("Cost 'Undo' functionality is undefined.  This operation should not have been possible");
        }

        public override void Redo()
        {
            throw new InvalidOperationException("Cost 'Redo' functionality is undefined.  This operation should not have been possible");
        }

        /// <summary>
        /// Cut the cost from its parent and place it in the clipboard.
        /// </summary>
        public override void Cut()
        {
            // Cut detaches the original cost from its parent and stores that same object, not a
            // copy. It is stored first: detaching moves the tree's selection, and the group then
            // selected offers Paste by what the clipboard holds.
            fClipboard.Cut(fActiveObject);
            fActiveObject.Parent.Remove(fActiveObject);
        }

        public override void Copy()
        {
            // Copy stores a duplicate, so later edits to the original do not change what was
            // copied.
            fClipboard.Copy(fActiveObject.Copy());
        }

        public override void Paste()
        {
            throw new InvalidOperationException("Cost 'Paste' functionality is undefined.  This operation should not have been possible");
        }

        public override void Delete()
        {
            // verify deletion
            DialogResult result = MessageBox.Show("Are you sure you want to delete the Cost '" + fActiveObject.Name + "' ?",
                "Confirm Cost Removal", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);

            if (result == DialogResult.Yes)
            {
                // Deletion only detaches the cost from its parent; nothing is placed on the
                // clipboard.
                fActiveObject.Parent.Remove(fActiveObject);
            }
            // do nothing if answer is NO
        }

        public override void SelectAll()
        {
            throw new InvalidOperationException("Cost 'SelectAll' functionality is undefined.  This operation should not have been possible");
        }

        public override void Find()
        {
            throw new InvalidOperationException("Cost 'Find' functionality is undefined.  This operation should not have been possible");
        }

        public override void Print()
        {
            throw new InvalidOperationException("Cost 'Print' functionality is undefined.  This operation should not have been possible");
        }
    }
}
