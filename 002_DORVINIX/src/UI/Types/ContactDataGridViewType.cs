/*
 * Gives the contact grid its contact-specific delete behaviour: deleting the selected rows removes
 * each row's contact from the active profile's contact list and from the navigation tree, except
 * the profile owner.
 */
using DORVINIX.People;

namespace DORVINIX.UI.Types
{
    /// <summary>
    /// Container of Contact-specific data used to make a DataGridView interface presentable.
    /// The ContactDataGridViewType class provides a Contact-specific subclass of the DataGridViewType
    /// class.
    /// </summary>
    public class ContactDataGridViewType : DataGridViewType<Contact>
    {
        public ContactDataGridViewType(Clipboard storage) : base(storage, "contact", "contacts")
        { }
        
        public override void DeleteSelectedItems()
        {
            foreach (System.Windows.Forms.DataGridViewRow row in fActiveObject.DataGridView.SelectedRows)
            {
                // Rows whose tag is not a Contact are skipped untouched.
                if (row.Tag is Contact)
                {
                    Contact c = (Contact)row.Tag;
                    
                    // The owner is matched by profile index; that contact is kept, an error box is
                    // shown, and the loop goes on to the remaining selected rows, so one refusal
                    // does not stop the other deletions.
                    if (c.ProfileIndex == Program.ActiveUserProfile.OwnerIndex)
                    {
                        System.Windows.Forms.MessageBox.Show("Cannot delete the active profile owner.  To delete the owner, first designate a new\nactive owner in the program 'Options' menu, then delete the previous owner.", "Unable to Delete", System.Windows.Forms.MessageBoxButtons.OK, 
                                System.Windows.Forms.MessageBoxIcon.Error);
                        
                        continue;
                    }
                    
                    Program.ActiveUserProfile.ContactList.Remove(c);
                    Program.ControlManager.ActiveNavigationTree.RemoveItem(c);
                }
            }
        }
    }
}
