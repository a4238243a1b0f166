/*
 * Draws a row of column header buttons, each followed by a separator panel. Dragging a button
 * reorders the columns, and dragging the separator to a button's right resizes that column.
 * fDataColumns, fColumnButtons and fColumnSeparatorPanels are kept in the same order, index for
 * index, and each reorder updates all three. UpdateColumns then lays out the buttons and
 * separators from left to right and writes each column's X back to its DataColumn. ColumnsSwapped,
 * ColumnResized, ColumnSizedToFit and Updated let the owner follow these changes; the panel itself
 * sizes nothing to fit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DORVINIX.Core;

namespace DORVINIX.Controls.Data
{
    public class ColumnHeadingPanel<T> : Panel where T : IListItem
    {
        /// <summary>
        /// After a reorder, newLeftIndex is the index of the left column of the pair that traded
        /// places, and leftIsMover tells whether that left column is the one that was dragged.
        /// </summary>
        public delegate void ColumnSwapEventHandler (int newLeftIndex, bool leftIsMover);
        public event ColumnSwapEventHandler ColumnsSwapped;

        public event EventHandler ColumnResized;
        public event EventHandler ColumnSizedToFit;
        public event EventHandler Updated;

        ColumnConfiguration<T> fColumnConfiguration;

        List<DataColumn<T>> fDataColumns;
        List<ColumnButton<T>> fColumnButtons;
        List<ColumnSeparatorPanel<T>> fColumnSeparatorPanels;

        /// <summary>
        /// The button last released after a drag or last resized. It is passed as the sender of
        /// Updated and is null before any such action.
        /// </summary>
        ColumnButton<T> fActiveColumnButton;

        Pen fDragLinePen;
        /// <summary>
        /// Mouse X inside this panel, where OnPaint draws the drag line.
        /// </summary>
        int fDragPosition;

        int fMinColumnWidth;
        /// <summary>
        /// X inside the pressed button or separator at mouse-down, compared with the X at mouse-up
        /// to get the drag distance.
        /// </summary>
        int fPreviousX;
        /// <summary>
        /// True only while a separator is held down, which turns on the drag line in OnPaint.
        /// </summary>
        bool fIsDragging;

        public ColumnHeadingPanel ()
        {
            fDataColumns = new List<DataColumn<T>> ();
            fColumnButtons = new List<ColumnButton<T>> ();
            fColumnSeparatorPanels = new List<ColumnSeparatorPanel<T>> ();

            fIsDragging = false;

            fDragLinePen = new Pen (Color.Black, 4);
            fDragPosition = 0;
            fPreviousX = 0;

            fMinColumnWidth = 25;

            BackColor = Color.LightGray;

            // Every mouse move over the panel repaints it, so the drag line follows the pointer.
            MouseMove += delegate (object sender, MouseEventArgs e)
            {
                fDragPosition = e.X;
                Invalidate ();
            };

            ContextMenuStrip menu = new ContextMenuStrip ();

            menu.Items.Add ("one");
            menu.Items.Add ("two");

            ContextMenuStrip = menu;
        }

        /// <summary>
        /// Must be set before SetColumns(string[]), which reads its AvailableColumns.
        /// </summary>
        public ColumnConfiguration<T> ColumnConfiguration
        {
            set { fColumnConfiguration = value; }
        }

        public System.Collections.ObjectModel.ReadOnlyCollection<DataColumn<T>> DataColumns
        {
            get { return (fDataColumns.AsReadOnly ()); }
        }

        /// <summary>
        /// The result follows the order of AvailableColumns, not of columnNames. Unknown names are
        /// dropped, and a name given twice adds its column twice. Example: available columns A, B,
        /// C with names C, A give A, C.
        /// </summary>
        public void SetColumns (string[] columnNames)
        {
            List<DataColumn<T>> cols = new List<DataColumn<T>> ();

            foreach (DataColumn<T> dc in fColumnConfiguration.AvailableColumns)
            {
                foreach (string s in columnNames)
                {
                    if (dc.Name == s)
                    {
                        cols.Add (dc);
                    }
                }
            }

            SetColumns (cols);
        }

        /// <summary>
        /// Keeps the passed list itself as fDataColumns, so later drags reorder the caller's list
        /// too. The old buttons and separators are removed and disposed, then one new button and
        /// separator pair is built per column.
        /// </summary>
        public void SetColumns (List<DataColumn<T>> columns)
        {
            fDataColumns.Clear ();

            fDataColumns = columns;

            foreach (ColumnButton<T> button in fColumnButtons)
            {
                Controls.Remove (button);

                button.Click -= delegate (object b, EventArgs c)
                {
                    SortBy (button.Text);
                };
                button.Dispose ();
            }

            foreach (ColumnSeparatorPanel<T> sep in fColumnSeparatorPanels)
            {
                Controls.Remove (sep);
                sep.Dispose ();
            }

            fColumnButtons.Clear ();
            fColumnSeparatorPanels.Clear ();

            for (int i = 0; i < columns.Count; i++)
            {
                ColumnButton<T> button = new ColumnButton<T> ();
                button.Text = columns[i].Name;
                button.DataColumn = columns[i];
                // The width comes from the DataColumn, which the separator handler updates on each
                // resize.
                button.Width = columns[i].Width;

                button.Click += delegate (object b, EventArgs c)
                {
                    SortBy (button.Text);
                };

                // A press records where a drag of the button starts.
                button.MouseDown += delegate (object sender, MouseEventArgs e)
                {
                    fPreviousX = e.X;
                };

                button.MouseUp += delegate (object sender, MouseEventArgs e)
                {
                    // Release X minus press X, both measured inside the button, is how far it was
                    // dragged; a negative value means left.
                    int moveDirection = e.X - fPreviousX;

                    fActiveColumnButton = (ColumnButton<T>)sender;

                    ColumnButton<T> movingButton = (ColumnButton<T>)sender;

                    if (moveDirection < 0)
                    {
                        // Dragging a column to the left
                        for (int k = 0; k < fColumnButtons.IndexOf (movingButton) ; k++)
                        {
                            // Goes from the leftmost column and takes the first one whose midpoint
                            // lies right of the button's dropped left edge. Example: buttons at X
                            // 0, 105 and 210, each 100 wide; dragging the third one 120 to the
                            // left puts its edge at 90, which is not left of 50 but is left of
                            // 155, so it lands at index 1.
                            if (moveDirection + movingButton.Bounds.X < fColumnButtons[k].Bounds.X + fColumnButtons[k].Width / 2)
                            {
                                // All three lists move the same item to k, so index i still refers
                                // to one column in each. The return then stops the scan after a
                                // single move.
                                fColumnButtons.Remove (movingButton);
                                fColumnButtons.Insert (k, movingButton);

                                fDataColumns.Remove (movingButton.DataColumn);
                                fDataColumns.Insert (k, movingButton.DataColumn);

                                fColumnSeparatorPanels.Remove (movingButton.Separator);
                                fColumnSeparatorPanels.Insert (k, movingButton.Separator);

                                if (ColumnsSwapped != null)
                                {
                                    // The mover now sits at k and is the left member of the
                                    // swapped pair.
                                    ColumnsSwapped (k, true);
                                }

                                UpdateColumns ();

                                return;
                            }
                        }
                    }
                    else
                    {
                        // A right drag, or a release with no movement, checks from the rightmost
                        // column down to the one after the mover and takes the first whose
                        // midpoint lies left of the dropped edge. Example: dragging the first
                        // button, at X 0, right by 160 fails against 260 but passes 155, so it
                        // moves to index 1. With no movement every later midpoint is to the right,
                        // so nothing changes.
                        for (int k = (fColumnButtons.Count - 1) ; k > fColumnButtons.IndexOf (movingButton) ; k--)
                        {
                            if (moveDirection + movingButton.Bounds.X > fColumnButtons[k].Bounds.X + fColumnButtons[k].Width / 2)
                            {
                                fColumnButtons.Remove (movingButton);
                                fColumnButtons.Insert (k, movingButton);

                                fDataColumns.Remove (movingButton.DataColumn);
                                fDataColumns.Insert (k, movingButton.DataColumn);

                                fColumnSeparatorPanels.Remove (movingButton.Separator);
                                fColumnSeparatorPanels.Insert (k, movingButton.Separator);

                                if (ColumnsSwapped != null)
                                {
                                    // The mover now sits at k, so the column it passed is at k-1
                                    // and is the left member of the pair.
                                    ColumnsSwapped (k - 1, false);
                                }

                                UpdateColumns ();

                                return;
                            }
                        }
                    }
                };

                fColumnButtons.Add (button);
                Controls.Add (button);

                ColumnSeparatorPanel<T> separator = new ColumnSeparatorPanel<T> ();
                separator.LeftColumnButton = button;

                separator.MouseDown += delegate (object sender, MouseEventArgs e)
                {
                    fPreviousX = e.X;
                    fIsDragging = true;
                };

                separator.MouseUp += delegate (object sender, MouseEventArgs e)
                {
                    fActiveColumnButton = separator.LeftColumnButton;

                    fIsDragging = false;

                    // Example: an 80 wide column dragged 70 to the left gives 10, which is raised
                    // to fMinColumnWidth, 25.
                    int newWidth = separator.LeftColumnButton.Width + (e.X - fPreviousX);
                    separator.LeftColumnButton.Width = (newWidth >= fMinColumnWidth) ? newWidth : fMinColumnWidth;

                    // Stored on the DataColumn so the width survives a later SetColumns rebuild.
                    separator.LeftColumnButton.DataColumn.Width = separator.LeftColumnButton.Width;

                    // ColumnResized fires only when the mouse actually moved, but the layout is
                    // redone either way.
                    if (e.X - fPreviousX != 0)
                    {
                        if (ColumnResized != null)
                        {
                            ColumnResized (separator.LeftColumnButton, EventArgs.Empty);
                        }
                    }

                    UpdateColumns ();
                };

                separator.DoubleClick += delegate (object b, EventArgs c)
                {
                    // A double-click only reports the left column to the owner; any resizing is
                    // left to the handler.
                    if (ColumnSizedToFit != null)
                    {
                        ColumnSizedToFit (separator.LeftColumnButton, EventArgs.Empty);
                    }
                };

                fColumnSeparatorPanels.Add (separator);
                Controls.Add (separator);
            }

            UpdateColumns ();
        }

        /// <summary>
        /// Places each button and then its separator at the running X, so a button's left edge is
        /// the sum of the widths of all earlier buttons and separators. For example, buttons 100
        /// wide with separators 5 wide give X 0, 105 and 210. The panel is then resized to the
        /// total.
        /// </summary>
        private void UpdateColumns ()
        {
            int width = 0;

            for (int i = 0; i < fColumnButtons.Count; i++)
            {
                fColumnButtons[i].Location = new Point (width, 0);
                fColumnButtons[i].DataColumn.X = width;
                fColumnButtons[i].Height = Height;
                width += fColumnButtons[i].Width;

                fColumnSeparatorPanels[i].Location = new Point (width, 0);
                fColumnSeparatorPanels[i].Height = Height;
                width += fColumnSeparatorPanels[i].Width;

            }

            Width = width;

            if (Updated != null)
            {
                Updated (fActiveColumnButton, EventArgs.Empty);
            }
        }

        private void SortBy (string column)
        {

        }

        protected override void OnPaint (PaintEventArgs e)
        {
            base.OnPaint (e);

            if (fIsDragging == true)
            {
                // A 4-pixel black line at the mouse X marks where the separator will be released.
                e.Graphics.DrawLine (fDragLinePen, fDragPosition, 0, fDragPosition, Height);
            }
        }
    }
}
