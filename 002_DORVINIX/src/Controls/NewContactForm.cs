/*
 * Builds a fixed-size modal dialog that picks a ContactTitle from a drop-down list and takes a
 * first and last name in two text boxes. OK and Cancel close a modal show through their
 * DialogResult values, and Enter and Esc map to those buttons through AcceptButton and
 * CancelButton. The caller then reads Title, FirstName and LastName, which come straight from the
 * controls with no trimming and no check for empty text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DORVINIX.People;

namespace DORVINIX.Controls
{
    /// <summary>
    /// Asks for a new contact's title, first name and last name. The form is shared, so what was
    /// entered last time is still there on the next use.
    /// </summary>
    public class NewContactForm : Form
    {
        ComboBox fTitleBox;
        TextBox fFirstNameBox;
        TextBox fLastNameBox;
        Button fOkButton;
        Button fCancelButton;

        public NewContactForm()
        {
            this.Text = "New Contact";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(300, 145);

            this.fTitleBox = new ComboBox();
            this.fTitleBox.Name = "fTitleBox";
            // DropDownList stops free typing, so SelectedItem can only be one of the enum values
            // added below and never typed text.
            this.fTitleBox.DropDownStyle = ComboBoxStyle.DropDownList;
            // Enum.GetValues returns the values sorted by their underlying number. Each value is
            // added boxed, and the list shows its name through ToString.
            foreach (ContactTitle title in Enum.GetValues(typeof(ContactTitle)))
            {
                this.fTitleBox.Items.Add(title);
            }
            // Selecting the first value up front keeps SelectedItem from being null when Title is
            // read. This needs ContactTitle to have at least one value, because setting index 0 on
            // an empty list throws ArgumentOutOfRangeException.
            this.fTitleBox.SelectedIndex = 0;
            this.fTitleBox.Location = new Point(90, 12);
            this.fTitleBox.Width = 80;

            this.fFirstNameBox = new TextBox();
            this.fFirstNameBox.Name = "fFirstNameBox";
            this.fFirstNameBox.Location = new Point(90, 42);
            this.fFirstNameBox.Width = 198;

            this.fLastNameBox = new TextBox();
            this.fLastNameBox.Name = "fLastNameBox";
            this.fLastNameBox.Location = new Point(90, 72);
            this.fLastNameBox.Width = 198;

            this.fOkButton = new Button();
            this.fOkButton.Name = "fOkButton";
            this.fOkButton.Text = "OK";
            this.fOkButton.DialogResult = DialogResult.OK;
            this.fOkButton.Location = new Point(132, 110);

            this.fCancelButton = new Button();
            this.fCancelButton.Name = "fCancelButton";
            this.fCancelButton.Text = "Cancel";
            this.fCancelButton.DialogResult = DialogResult.Cancel;
            this.fCancelButton.Location = new Point(213, 110);

            this.Controls.Add(CreateLabel("Title:", 15));
            this.Controls.Add(this.fTitleBox);
            this.Controls.Add(CreateLabel("First name:", 45));
            this.Controls.Add(this.fFirstNameBox);
            this.Controls.Add(CreateLabel("Last name:", 75));
            this.Controls.Add(this.fLastNameBox);
            this.Controls.Add(this.fOkButton);
            this.Controls.Add(this.fCancelButton);

            this.AcceptButton = this.fOkButton;
            this.CancelButton = this.fCancelButton;
        }

        public ContactTitle Title
        {
            // The unboxing cast works because every item in the list is a boxed ContactTitle.
            get { return (ContactTitle)this.fTitleBox.SelectedItem; }
        }

        public string FirstName
        {
            get { return this.fFirstNameBox.Text; }
        }

        public string LastName
        {
            get { return this.fLastNameBox.Text; }
        }

        private static Label CreateLabel(string text, int top)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Location = new Point(12, top);
            return label;
        }
    }
}
