using System;
using System.Windows.Forms;

namespace DORVINIX.UI.Types
{
    /// <summary>
    /// Edit-menu handler for a text box or rich text box. Cut, copy and paste go through the
    /// program's clipboard and act on the selected text; delete, select all and undo act on the
    /// box itself. Redo, find and print are disabled and throw if they are ever invoked.
    /// </summary>
    public class TextBoxUIType : UIType<TextBoxBase>
    {
        public TextBoxUIType(Clipboard storage)
            : base(storage)
        {
            fFileMenuOptions.PrintEnabled = false;

            // The selection changes while the box keeps the focus, so these commands stay enabled
            // and act on whatever is selected when they run.
            fEditMenuOptions.UndoEnabled = true;
            fEditMenuOptions.RedoEnabled = false;
            fEditMenuOptions.CutEnabled = true;
            fEditMenuOptions.CopyEnabled = true;
            fEditMenuOptions.PasteEnabled = false;
            fEditMenuOptions.DeleteEnabled = true;
            fEditMenuOptions.SelectAllEnabled = true;
            fEditMenuOptions.FindEnabled = false;
        }

        /// <summary>
        /// Paste is enabled only when the clipboard holds a string, since Paste casts the data to
        /// string. The type is read without taking the data, so a cut stays on the clipboard.
        /// </summary>
        protected override void AfterObjectSet()
        {
            base.AfterObjectSet();
            fEditMenuOptions.PasteEnabled = (fClipboard.GetDataType() == typeof(string));
        }

        public override void Undo()
        {
            fActiveObject.Undo();
        }

        public override void Redo()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override void Cut()
        {
            // With nothing selected the clipboard keeps what it holds, as with the Ctrl+X key.
            if (fActiveObject.SelectionLength == 0)
            {
                return;
            }
            // The selection is stored before the box's Cut() removes it; in the other order, an
            // empty string would be stored.
            fClipboard.Cut(fActiveObject.SelectedText);
            fActiveObject.Cut();
            Program.UIManager.EditMenuOptions.PasteEnabled = true;
        }

        public override void Copy()
        {
            if (fActiveObject.SelectionLength == 0)
            {
                return;
            }
            fClipboard.Copy(fActiveObject.SelectedText);
            Program.UIManager.EditMenuOptions.PasteEnabled = true;
        }

        public override void Paste()
        {
            // Replaces the selection, or inserts at the caret when nothing is selected. Mono's
            // TextBoxBase has no Paste(string), so the selected text is set instead.
            fActiveObject.SelectedText = (string)fClipboard.GetData();
        }

        /// <summary>
        /// Works like the Delete key, which is this command's shortcut: removes the selection, or
        /// the character after the caret when nothing is selected.
        /// </summary>
        public override void Delete()
        {
            if (fActiveObject.SelectionLength == 0)
            {
                if (fActiveObject.SelectionStart >= fActiveObject.TextLength)
                {
                    return;
                }
                fActiveObject.SelectionLength = 1;
            }
            fActiveObject.SelectedText = string.Empty;
        }

        public override void SelectAll()
        {
            fActiveObject.SelectAll();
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
