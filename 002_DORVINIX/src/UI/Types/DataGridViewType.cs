using System;
using System.Windows.Forms;
using DORVINIX.Controls.Data;

namespace DORVINIX.UI.Types
{
    /// <summary>
    /// Edit-menu handler for a grid of items of type T. Delete asks for confirmation and then
    /// hands the selected rows to DeleteSelectedItems; Select All selects every row. The other
    /// actions are disabled and throw if they are ever invoked.
    /// </summary>
    public abstract class DataGridViewType<T> : UIType<DataGridControl<T>>
    {
        private string fSingularName;
        private string fPluralName;

        /// <summary>
        /// The names are used in the delete prompt, e.g. "contact" and "contacts".
        /// </summary>
        protected DataGridViewType(Clipboard storage, string singularName, string pluralName)
            : base(storage)
        {
            fSingularName = singularName;
            fPluralName = pluralName;

            fFileMenuOptions.PrintEnabled = false;

            fEditMenuOptions.UndoEnabled = false;
            fEditMenuOptions.RedoEnabled = false;
            fEditMenuOptions.CutEnabled = false;
            fEditMenuOptions.CopyEnabled = false;
            fEditMenuOptions.PasteEnabled = false;
            fEditMenuOptions.DeleteEnabled = false;
            fEditMenuOptions.SelectAllEnabled = false;
            fEditMenuOptions.FindEnabled = false;
        }

        /// <summary>
        /// Deletes the items of the selected rows, after the user has confirmed it.
        /// </summary>
        public abstract void DeleteSelectedItems();

        /// <summary>
        /// Delete is enabled while at least one row is selected, Select All while the grid has
        /// rows.
        /// </summary>
        protected override void AfterObjectSet()
        {
            base.AfterObjectSet();
            fEditMenuOptions.DeleteEnabled = (fActiveObject.DataGridView.SelectedRows.Count > 0);
            fEditMenuOptions.SelectAllEnabled = (fActiveObject.DataGridView.Rows.Count > 0);
        }

        public override void Undo()
        {
            throw new InvalidOperationException("Grid 'Undo' functionality is undefined.  This operation should not have been possible");
        }

        public override void Redo()
        {
            throw new InvalidOperationException("Grid 'Redo' functionality is undefined.  This operation should not have been possible");
        }

        public override void Cut()
        {
            throw new InvalidOperationException("Grid 'Cut' functionality is undefined.  This operation should not have been possible");
        }

        public override void Copy()
        {
            throw new InvalidOperationException("Grid 'Copy' functionality is undefined.  This operation should not have been possible");
        }

        public override void Paste()
        {
            throw new InvalidOperationException("Grid 'Paste' functionality is undefined.  This operation should not have been possible");
        }

        public override void Delete()
        {
            string name = fSingularName;

            if (fActiveObject.DataGridView.SelectedRows.Count > 1)
            {
                name = fPluralName;
            }

            // Button2 makes No the default, so pressing Enter does not delete anything.
            DialogResult result = MessageBox.Show("Are you sure you want to delete the selected " + name + "?", "Confirm Delete",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            if (result == DialogResult.Yes)
            {
                DeleteSelectedItems();
            }
        }

        public override void SelectAll()
        {
            fActiveObject.DataGridView.SelectAll();
        }

        public override void Find()
        {
            throw new InvalidOperationException("Grid 'Find' functionality is undefined.  This operation should not have been possible");
        }

        public override void Print()
        {
            throw new InvalidOperationException("Grid 'Print' functionality is undefined.  This operation should not have been possible");
        }
    }
}
