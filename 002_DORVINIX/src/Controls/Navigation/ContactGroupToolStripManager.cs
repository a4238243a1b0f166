/*
 * Keeps the contact tree node passed to its constructor. Its tool strip Initialize and Cleanup do
 * nothing.
 */
using System.Windows.Forms;

using DORVINIX.People;
using DORVINIX.UI;

namespace DORVINIX.Controls.Navigation
{
    public class ContactGroupToolStripManager : ToolStripManager
    {
        private DataGridViewTreeNode<Contact> fContactNode;

        public ContactGroupToolStripManager(DataGridViewTreeNode<Contact> node)
        {
            fContactNode = node;
        }
        public override void Initialize() { }
        public override void Cleanup() { }
    }
}
