/*
 * Handles Edit-menu commands for a text cell in a grid. Cut, Copy and Paste branch on whether the
 * cell is in edit mode. In edit mode they act on the hosted TextBox's current selection; otherwise
 * they act on the whole cell value. Delete clears the value. AfterObjectSet ties Paste to the type
 * of data the clipboard holds.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DORVINIX.Core;
using DORVINIX.Controls;
using DORVINIX.Finance;
using DORVINIX.Properties;
using DORVINIX.RealEstate;

namespace DORVINIX.UI.Types
{
    public class DataGridViewTextBoxCellUIType : UIType<DataGridViewTextBoxCellUIObject>
    {
        public DataGridViewTextBoxCellUIType(Clipboard storage)
            : base(storage)
        {
            fFileMenuOptions.PrintEnabled = false;

            fEditMenuOptions.CopyEnabled = true;
            fEditMenuOptions.CutEnabled = true;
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
            // Paste is enabled only when the clipboard holds a string, since Paste casts the data
            // to string. The type is read, not the data: reading a cut empties the clipboard.
            fEditMenuOptions.PasteEnabled = (fClipboard.GetDataType() == typeof(string));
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
            if (fActiveObject.TextBoxCell.IsInEditMode)
            {
                TextBox textBox;

                // A text box cell's editing control derives from TextBox, which makes this cast
                // valid while the cell is being edited.
                textBox = (TextBox)(fActiveObject.TextBoxCell.DataGridView.EditingControl);

                // The selection is stored before textBox.Cut removes it from the editor; stored
                // afterwards, it would already be gone.
                fClipboard.Cut(textBox.SelectedText);
                textBox.Cut();
            }
            else
            {
                // Outside edit mode the whole value is cut, and the cell is left holding an empty
                // string rather than null.
                fClipboard.Cut(fActiveObject.TextBoxCell.Value);
                fActiveObject.TextBoxCell.Value = string.Empty;

            }
        }

        public override void Copy()
        {
            if (fActiveObject.TextBoxCell.IsInEditMode)
            {
                // Only the selected text is copied, not the full cell value.
                fClipboard.Copy(((TextBox)(fActiveObject.TextBoxCell.DataGridView.EditingControl)).SelectedText);
            }
            else
            {
                fClipboard.Copy(fActiveObject.TextBoxCell.Value);
            }
        }

        public override void Paste()
        {
            if (fActiveObject.TextBoxCell.IsInEditMode)
            {
                ((TextBox)(fActiveObject.TextBoxCell.DataGridView.EditingControl)).Paste((string)fClipboard.GetData());
            }
            else
            {
                // The clipboard object is assigned as it is; AfterObjectSet enables Paste only
                // when that object is a string.
                fActiveObject.TextBoxCell.Value = fClipboard.GetData();
            }
        }

        public override void Delete()
        {
            // Delete clears the cell's content; the cell and its row stay in the grid.
            fActiveObject.TextBoxCell.Value = string.Empty;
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
