using System;
using System.Windows.Forms;

namespace DORVINIX.UI.Types
{
    /// <summary>
    /// Edit-menu handler for an image of the open property. Only Delete is enabled: it removes the
    /// image from the property; every other action throws if it is ever invoked.
    /// </summary>
    public class ImageUIType : UIType<UIImageString>
    {
        public ImageUIType(Clipboard storage)
            : base(storage)
        {
            fFileMenuOptions.PrintEnabled = false;

            fEditMenuOptions.UndoEnabled = false;
            fEditMenuOptions.RedoEnabled = false;
            fEditMenuOptions.CutEnabled = false;
            fEditMenuOptions.CopyEnabled = false;
            fEditMenuOptions.PasteEnabled = false;
            fEditMenuOptions.DeleteEnabled = true;
            fEditMenuOptions.SelectAllEnabled = false;
            fEditMenuOptions.FindEnabled = false;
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
        /// Removes the image from the property's image list and from the navigation tree. The
        /// image file itself stays on disk.
        /// </summary>
        public override void Delete()
        {
            DialogResult result = MessageBox.Show("Are you sure you want to remove the image '" + fActiveObject.ImageFile +
                "' from the property?\nThe image file itself is not deleted.", "Confirm Image Removal",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

            if (result == DialogResult.Yes)
            {
                Program.ControlManager.ActiveNavigationTree.RemoveItem(fActiveObject.ImageFile);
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
