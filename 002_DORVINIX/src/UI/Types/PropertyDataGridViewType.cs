using System.Windows.Forms;
using DORVINIX.RealEstate;

namespace DORVINIX.UI.Types
{
    /// <summary>
    /// Grid type for properties. Deleting a property removes it from the profile and from the
    /// active tree.
    /// </summary>
    public class PropertyDataGridViewType : DataGridViewType<Property>
    {
        public PropertyDataGridViewType(Clipboard storage)
            : base(storage, "property", "properties")
        {
        }

        /// <summary>
        /// Only rows tagged with a Property are removed. Other rows are skipped.
        /// </summary>
        public override void DeleteSelectedItems()
        {
            foreach (DataGridViewRow r in fActiveObject.DataGridView.SelectedRows)
            {
                if (r.Tag is Property)
                {
                    Property p = (Property)r.Tag;

                    Program.ActiveUserProfile.Delete(p);

                    Program.ControlManager.ActiveNavigationTree.RemoveItem(p);
                }
            }
        }
    }
}
