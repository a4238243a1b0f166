/*
 * Shows a list of items of type T in a read-only grid that selects full rows. The grid's table and
 * column visibility come from the column manager registered for T in the active user profile.
 * SetData builds the table from Items and tags each row with its item, and the same tagging runs
 * again after every data binding. Entering the grid or changing its selection makes this control
 * the UI manager's active object, which then picks edit-menu behavior through GetUIType. Right
 * clicks open either the column visibility menu or the cell menu, and selection changes are passed
 * to registered listeners.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DORVINIX.UI;
using DORVINIX.Core;
using DORVINIX.Controls;
using System.Drawing;

namespace DORVINIX.Controls.Data
{
    public class DataGridControl<T> : UserControl, IUIObject
    {
        public event EventHandler RowSelected;

        /// <summary>
        /// Items in the same order as their rows; ShowData tags row i with item i.
        /// </summary>
        protected List<T> fItems;
        private List<IDataGridViewListener> fDataGridViewListeners;
        protected DataGridView fDataGridView;
        private ContextMenuStrip fCellContextMenuStrip;
        private ColumnManager<T> fColumnManager;

        public DataGridControl()
            : base()
        {
            fItems = new List<T>();

            fDataGridView = new DataGridView();
            fDataGridView.AllowUserToAddRows = false;
            fDataGridView.AllowUserToDeleteRows = false;
            fDataGridView.AllowUserToResizeColumns = true;
            fDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            fDataGridView.AllowUserToResizeRows = false;
            fDataGridView.AutoGenerateColumns = true;
            fDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            fDataGridView.AlternatingRowsDefaultCellStyle.BackColor = VisualStyles.CurrentStyle.BackColor;
            fDataGridView.ReadOnly = true;

            fDataGridView.BorderStyle = BorderStyle.None;
            fDataGridView.Dock = DockStyle.Fill;
            fDataGridView.SelectionChanged += new EventHandler(DataGridViewSelectionChanged);
            // Raises RowSelected with the first selected row as sender, not with this control.
            fDataGridView.CellDoubleClick += delegate(object sender, DataGridViewCellEventArgs e)
            {
                // A double click on a column header has row index -1 and selects no row.
                if (RowSelected != null && e.RowIndex >= 0)
                    RowSelected(fDataGridView.SelectedRows[0], EventArgs.Empty);
            };

            fDataGridView.DataBindingComplete += delegate(object sender, DataGridViewBindingCompleteEventArgs e)
            {
                ShowData();
            };

            fDataGridView.RowPostPaint += new DataGridViewRowPostPaintEventHandler(fDataGridView_RowPostPaint);
            // Both focus and selection changes make this grid the active UI object, so the edit
            // menu follows whichever grid the user last used.
            fDataGridView.Enter += delegate(object b, EventArgs c)
                {
                    Program.UIManager.ActiveObject = this;
                };

            fDataGridView.SelectionChanged += delegate(object b, EventArgs c)
            {
                Program.UIManager.ActiveObject = this;
            };

            fDataGridViewListeners = new List<IDataGridViewListener>();

            // An active user profile must exist when the control is constructed. The cast assumes
            // the manager registered for typeof(T) is a ColumnManager<T>; any other manager throws
            // InvalidCastException.
            fColumnManager = (ColumnManager<T>)Program.ActiveUserProfile.DataColumnManagers.GetColumnManager(typeof(T));
            fDataGridView.MouseDown += new MouseEventHandler(fDataGridView_MouseDown);
            Controls.Add(fDataGridView);

            fCellContextMenuStrip = new ContextMenuStrip();
        }

        /// <summary>
        /// Notifies listeners in the order they were added, passing each one the grid itself.
        /// </summary>
        private void DataGridViewSelectionChanged(object sender, EventArgs e)
        {
            foreach (IDataGridViewListener dgvl in fDataGridViewListeners)
            {
                dgvl.OnDataGridViewSelectionChanged(fDataGridView);
            }
        }

        public ColumnManager<T> ColumnManager
        {
            get { return fColumnManager; }
        }

        #region "Basic Event Handling"
        /// <summary>
        /// Draws a 1-based row number in the row header, 20 pixels right of and 4 pixels below the
        /// row's top-left corner, so row index 0 shows 1. Uses the grid's font when the row style
        /// has none.
        /// </summary>
        private void fDataGridView_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            using (SolidBrush b = new SolidBrush(fDataGridView.RowHeadersDefaultCellStyle.ForeColor))
            {
                e.Graphics.DrawString((e.RowIndex + 1).ToString(System.Globalization.CultureInfo.CurrentUICulture),
                    e.InheritedRowStyle.Font ?? fDataGridView.Font, b, e.RowBounds.Location.X + 20, e.RowBounds.Location.Y + 4);
            }
        }
        #endregion



        public DataGridView DataGridView
        {
            get { return fDataGridView; }
        }

        public ContextMenuStrip CellContextMenuStrip
        {
            set { fCellContextMenuStrip = value; }
        }

        void fDataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right click within ColumnHeadersHeight of the grid's top counts as a header
                // click and opens the column visibility menu; a lower click opens the cell menu.
                if (e.Y < fDataGridView.ColumnHeadersHeight)
                {
                    fColumnManager.VisibilityMenuStrip.Show((Control)sender, e.X, e.Y);
                }
                else
                {
                    fCellContextMenuStrip.Show((Control)sender, e.X, e.Y);
                }
            }
        }

        void fDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ContextMenuStrip tempStrip = fDataGridView.ContextMenuStrip;
                fDataGridView.ContextMenuStrip = null;
                fColumnManager.VisibilityMenuStrip.Show((Control)sender, e.X, e.Y);
                fDataGridView.ContextMenuStrip = tempStrip;
            }
        }

        public void AddDataGridViewListener(IDataGridViewListener dgvl)
        {
            fDataGridViewListeners.Add(dgvl);
        }

        #region IDataGridView Interface

        public List<T> Items
        {
            get { return fItems; }
        }

        /// <summary>
        /// Replaces the data source with a new table built from Items, so later changes to Items
        /// appear only after another SetData call.
        /// </summary>
        public void SetData()
        {
            fDataGridView.DataSource = fColumnManager.CreateTable(fItems);
            ShowData();
        }

        /// <summary>
        /// Mono binds the grid again when it is added to a panel, making new rows and columns, so
        /// this runs again then (DataBindingComplete) to give them their tags and visibility.
        /// </summary>
        private void ShowData()
        {
            foreach (DataGridViewColumn dgvc in fDataGridView.Columns)
            {
                dgvc.Visible = fColumnManager.IsColumnVisible(dgvc.Name);
            }
            // Rows are tagged by position, so the grid needs at least as many rows as Items, in
            // the same order; the row at index i gets fItems[i].
            int index = 0;
            foreach (T item in fItems)
            {
                fDataGridView.Rows[index++].Tag = item;
            }
            // Sizes each column to its content after visibility has been applied.
            for (int i = 0; i < fDataGridView.Columns.Count; i++)
            {
                fDataGridView.AutoResizeColumn(i);
            }
        }

        #endregion


        #region IUIObject Interface

        /// <summary>
        /// Chooses edit-menu behavior by comparing T with four item types; any other T gets a
        /// NullUIType.
        /// </summary>
        public UITypeBase GetUIType(DORVINIX.UI.Clipboard storage)
        {
            if (typeof(T) == typeof(DORVINIX.RealEstate.Property))
                return new UI.Types.PropertyDataGridViewType(storage);
            else if (typeof(T) == typeof(DORVINIX.Tasks.Task))
                return new UI.Types.TaskDataGridViewType(storage);
            else if (typeof(T) == typeof(DORVINIX.People.Contact))
                return new UI.Types.ContactDataGridViewType(storage);
            else if (typeof(T) == typeof(DORVINIX.Documents.Document))
                return new UI.Types.DocumentDataGridViewType(storage);
            return new UI.Types.NullUIType(storage);
        }

        #endregion
    }
}
