/*
 * Shows a resizable dialog with a checked list of arbitrary objects, each shown through its
 * ToString. ShowDialog(title, availableObjects) refills the list and shows it modally. The OK
 * handler copies the checked items into a new list and sets DialogResult, which ends the modal
 * show. Cancel ends the show through its own DialogResult and leaves the selection alone.
 * SelectedObjects therefore keeps the result of the last OK across later shows and cancels, and it
 * is an empty list before any OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DORVINIX.Controls
{
    /// <summary>
    /// Shows a checked list of objects; on OK, SelectedObjects holds the checked ones in list
    /// order. The form is shared, so SelectedObjects changes with the next OK.
    /// </summary>
    public class ObjectSelectionForm : Form
    {
        CheckedListBox fObjectList;
        Button fOkButton;
        Button fCancelButton;
        List<object> fSelectedObjects;

        public ObjectSelectionForm()
        {
            this.ShowInTaskbar = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(300, 320);

            this.fSelectedObjects = new List<object>();

            this.fObjectList = new CheckedListBox();
            this.fObjectList.Name = "fObjectList";
            // CheckOnClick toggles a check with a single click, instead of a first click that only
            // selects the row.
            this.fObjectList.CheckOnClick = true;
            this.fObjectList.IntegralHeight = false;
            this.fObjectList.Location = new Point(12, 12);
            this.fObjectList.Size = new Size(276, 260);
            // Anchored on all four sides, the list grows with the form while the buttons stay at
            // the bottom right.
            this.fObjectList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            this.fOkButton = new Button();
            this.fOkButton.Name = "fOkButton";
            this.fOkButton.Text = "OK";
            this.fOkButton.Location = new Point(132, 284);
            this.fOkButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.fOkButton.Click += delegate(object sender, EventArgs e)
            {
                // A new list is made instead of clearing the old one, so an enumerable taken from
                // SelectedObjects earlier keeps its contents.
                this.fSelectedObjects = new List<object>();
                for (int i = 0; i < this.fObjectList.Items.Count; i++)
                {
                    if (this.fObjectList.GetItemChecked(i))
                        this.fSelectedObjects.Add(this.fObjectList.Items[i]);
                }

                this.DialogResult = DialogResult.OK;
            };

            this.fCancelButton = new Button();
            this.fCancelButton.Name = "fCancelButton";
            this.fCancelButton.Text = "Cancel";
            this.fCancelButton.DialogResult = DialogResult.Cancel;
            this.fCancelButton.Location = new Point(213, 284);
            this.fCancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            this.Controls.Add(this.fObjectList);
            this.Controls.Add(this.fOkButton);
            this.Controls.Add(this.fCancelButton);

            this.AcceptButton = this.fOkButton;
            this.CancelButton = this.fCancelButton;
        }

        /// <summary>
        /// Lists the objects, none checked, and shows the form modally.
        /// </summary>
        public DialogResult ShowDialog(string title, IEnumerable<object> availableObjects)
        {
            this.Text = title;

            // Clearing the items also drops their check states, so each show starts with nothing
            // checked.
            this.fObjectList.Items.Clear();
            foreach (object o in availableObjects)
            {
                this.fObjectList.Items.Add(o);
            }

            return this.ShowDialog();
        }

        /// <summary>
        /// The objects checked when OK was last pressed, in list order.
        /// </summary>
        public IEnumerable<object> SelectedObjects
        {
            get { return this.fSelectedObjects; }
        }
    }
}
