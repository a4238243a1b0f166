/*
 * Handles Edit-menu commands when a property is the active object; Delete is the only command it
 * implements. Delete asks for confirmation, and on Yes it passes the property to the active user
 * profile's Delete. The dialog warns that all associated information will be lost. Each other
 * command throws, and the constructor disables their menu items.
 */
using System;
using System.Windows.Forms;
using DORVINIX.Core;
using DORVINIX.Controls;
using DORVINIX.Properties;
using DORVINIX.RealEstate;

namespace DORVINIX.UI.Types
{
    public class PropertyUIType : UIType<Property>
    {
        /// <summary>
        /// Only Delete is enabled, so the commands that throw below are not offered from the menu.
        /// </summary>
        public PropertyUIType(Clipboard storage) : base(storage)
        {
            fFileMenuOptions.PrintEnabled = false;
            fEditMenuOptions.UndoEnabled = false;
            fEditMenuOptions.RedoEnabled = false;
            fEditMenuOptions.CutEnabled = false;
            fEditMenuOptions.CopyEnabled = false;
            fEditMenuOptions.PasteEnabled = false;
            fEditMenuOptions.DeleteEnabled= true;
            fEditMenuOptions.SelectAllEnabled= false;
            fEditMenuOptions.FindEnabled= false;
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
        /// <summary>
        /// Delete the property and all associated items.
        /// </summary>
        public override void Delete()
        {
            DialogResult result;

            // MessageBoxDefaultButton.Button2 makes "No" the default, so pressing Enter does not
            // delete the property.
            result = MessageBox.Show("Are you sure you want to delete the selected property?\nAll associated information will be lost.", "Confirm Property Delete",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);

            // Any answer other than Yes, including closing the dialog, leaves the property
            // untouched.
            if (result == DialogResult.Yes)
            {
                // delete the entire property
                Program.ActiveUserProfile.Delete(fActiveObject);
            }
            // do nothing if they say NO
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
