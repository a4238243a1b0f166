/*
 * Lets an object react when a DataGridView's selection changes, receiving the grid itself.
 */
using System.Windows.Forms;

namespace DORVINIX.Controls.Data
{
    public interface IDataGridViewListener
    {
        void OnDataGridViewSelectionChanged(DataGridView dgv);
    }
}
