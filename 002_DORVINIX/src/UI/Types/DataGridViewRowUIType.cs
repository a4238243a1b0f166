/*
 * Handles Edit-menu commands when a grid row is the active object; Delete is the only command it
 * implements. AfterObjectSet enables Delete only while the grid has selected rows. Delete asks for
 * confirmation and then removes each selected row from the grid, along with the InformationField
 * held in the row's Tag, from the information panel's InformationManager. Each other command
 * throws.
 */
using System;
using System.Windows.Forms;
using DORVINIX.Core;
using DORVINIX.Controls;
using DORVINIX.Finance;
using DORVINIX.Properties;
using DORVINIX.RealEstate;

namespace DORVINIX.UI.Types
{
    public class DataGridViewRowUIType : UIType<DataGridViewRowUIObject>
    {
        public DataGridViewRowUIType(Clipboard storage)
            : base(storage)
        {
            fFileMenuOptions.PrintEnabled = false;

            fEditMenuOptions.CopyEnabled = false;
            fEditMenuOptions.CutEnabled = false;
            fEditMenuOptions.DeleteEnabled = true;
            fEditMenuOptions.FindEnabled = false;
            fEditMenuOptions.PasteEnabled = false;
            fEditMenuOptions.RedoEnabled = false;
            fEditMenuOptions.SelectAllEnabled = false;
            fEditMenuOptions.UndoEnabled = false;
        }

        protected override void AfterObjectSet()
        {
            base.AfterObjectSet();
            // Re-evaluated each time a row object becomes active, so Delete is disabled when no
            // row is selected.
            fEditMenuOptions.DeleteEnabled = (fActiveObject.DataGridView.SelectedRows.Count > 0);
        }


        public override void Undo()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void Redo()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void Cut()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void Copy()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void Paste()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void Delete()
        {
            string s = string.Empty;

            // The wording is pluralised by count: two selected rows give "selected fields?", one
            // gives "selected field?".
            if (fActiveObject.DataGridView.SelectedRows.Count > 1)
            {
                s = "s";
            }
            
            DialogResult result = MessageBox.Show("Are you sure you want to delete the selected field" + s + "?", "Confirm delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                foreach( DataGridViewRow row in fActiveObject.DataGridView.SelectedRows)
                {
                    fActiveObject.DataGridView.Rows.Remove(row);
                    // Each row's Tag must hold an InformationField, or the cast throws.
                    Program.ControlManager.InformationPanel.Object.InformationManager.Remove((InformationField)row.Tag);
                }
            }
        }

        public override void SelectAll()
        {
           throw new Exception("The method or operation is not implemented.");
        }

        public override void Find()
        {
           throw new Exception("The method or operation is not implemented.");
        }

        public override void Print()
        {
           throw new Exception("The method or operation is not implemented.");
        }
    }
}
