using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using DORVINIX.Controls.Navigation;

namespace DORVINIX.Core
{
    /// <summary>
    /// Describes the grid columns of one item type: their names, the text of each cell, and
    /// which columns are shown. Every column is shown until it is unchecked in
    /// VisibilityMenuStrip.
    /// </summary>
    public abstract class ColumnManager<T>
    {
        private List<string> fColumns;
        private ContextMenuStrip fVisibilityMenuStrip;
        private DataGridViewTreeNode<T> fDataGridViewTreeNode;

        protected ColumnManager()
        {
            // GetColumnNames runs before any subclass constructor body, so it must not rely on
            // subclass fields.
            fColumns = GetColumnNames();

            fVisibilityMenuStrip = new ContextMenuStrip();
            foreach (string column in fColumns)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(column);
                item.Name = column;
                item.CheckOnClick = true;
                item.Checked = true;
                item.CheckedChanged += delegate
                {
                    if (fDataGridViewTreeNode != null)
                        fDataGridViewTreeNode.DataGridControl.SetData();
                };
                fVisibilityMenuStrip.Items.Add(item);
            }
        }

        /// <summary>
        /// The column names, in display order. GetItemData is asked for exactly these names.
        /// </summary>
        protected abstract List<string> GetColumnNames();

        /// <summary>
        /// The text of the item's cell in the named column.
        /// </summary>
        public abstract string GetItemData(string columnName, T item);

        /// <summary>
        /// One checked entry per column; clicking an entry hides or shows its column and redraws
        /// the grid of the node that showed the grid last.
        /// </summary>
        public ContextMenuStrip VisibilityMenuStrip
        {
            get { return fVisibilityMenuStrip; }
        }

        /// <summary>
        /// The node whose grid is redrawn when a column is hidden or shown; the group node sets
        /// itself here when it is selected.
        /// </summary>
        public DataGridViewTreeNode<T> DataGridViewTreeNode
        {
            set { fDataGridViewTreeNode = value; }
        }

        /// <summary>
        /// A table with one text column per column name and one row per item, in the order of
        /// items, so that row i of a grid bound to it shows items[i].
        /// </summary>
        public DataTable CreateTable(List<T> items)
        {
            DataTable table = new DataTable();
            foreach (string column in fColumns)
                table.Columns.Add(column, typeof(string));

            foreach (T item in items)
            {
                DataRow row = table.NewRow();
                foreach (string column in fColumns)
                    row[column] = GetItemData(column, item);
                table.Rows.Add(row);
            }
            return table;
        }

        public bool IsColumnVisible(string columnName)
        {
            return ((ToolStripMenuItem)fVisibilityMenuStrip.Items[columnName]).Checked;
        }
    }
}
