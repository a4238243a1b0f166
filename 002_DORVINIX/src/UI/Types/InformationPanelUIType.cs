/*
 * Handles Edit-menu commands when the information panel itself is active, acting on its
 * ActiveDataGridView. SelectAll selects every cell of that grid. AfterObjectSet enables Delete
 * only while the grid has a selected row. Delete writes each selected row's Tag to the console.
 */
using System;
using System.Windows.Forms;
using DORVINIX.Controls;

namespace DORVINIX.UI.Types
{
    public class InformationPanelUIType : UIType<InformationPanel>
    {
        public InformationPanelUIType(Clipboard storage) : base(storage)
        {
            fEditMenuOptions.CutEnabled = false;
            fEditMenuOptions.CopyEnabled = false;
            fEditMenuOptions.DeleteEnabled = true;
            fEditMenuOptions.SelectAllEnabled = true;
        }

        protected override void AfterObjectSet()
        {
            // With no active grid there is nothing to check, and DeleteEnabled keeps its earlier
            // value.
            if (fActiveObject.ActiveDataGridView != null)
            {
                fEditMenuOptions.DeleteEnabled = (fActiveObject.ActiveDataGridView.SelectedRows.Count > 0);
            }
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
            foreach( DataGridViewRow row in fActiveObject.ActiveDataGridView.SelectedRows)
            {
                Console.WriteLine("row.Tag=" + row.Tag);
            }
        }

        public override void SelectAll()
        {
            // This acts on the grid the panel reports as active when the command runs.
            fActiveObject.ActiveDataGridView.SelectAll();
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
