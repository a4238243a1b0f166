/*
 * Handles commands for an active information group. Delete asks for confirmation and then removes
 * the group through its own information manager; every other command throws.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DORVINIX.Core;

namespace DORVINIX.UI.Types
{
    public class InformationGroupUIType : UIType<InformationGroup>
    {
        /// <summary>
        /// The storage object is handed to the base class unchanged.
        /// </summary>
        public InformationGroupUIType(Clipboard storage)
            : base(storage)
        {
            // These flags set which menu and toolbar commands are enabled; only delete is, since
            // the other commands throw.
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

        #region IDocumentTemplate Members

        /// <summary>
        /// Each of these throws a plain System.Exception, not NotImplementedException, so a handler
        /// that catches only NotImplementedException will not stop it.
        /// </summary>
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
            // Button2 makes No the default, so pressing Enter keeps the group; the group's Name is
            // quoted in the prompt.
            DialogResult answer = MessageBox.Show("Are you sure you want to delete the information group '" + fActiveObject.Name + "' ?\nAll children fields will be removed also.", "Confirm group removal", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            // Only Yes removes anything; No returns without any change.
            if (answer == DialogResult.Yes)
            {
                // The group asks its own InformationManager to remove it, so the removal happens
                // in whichever manager the group refers to.
                fActiveObject.InformationManager.Remove(fActiveObject);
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
        #endregion
    }
}
