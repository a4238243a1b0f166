using System;
using System.Drawing;
using System.Windows.Forms;

namespace DORVINIX.Controls
{
    /// <summary>
    /// Asks for one line of text under a prompt. It is shared: ShowDialog(title, prompt) clears the
    /// box each time, and when it is shown without a dialog (UserProfile.BeginNewGroup) its buttons
    /// and its close box only hide it.
    /// </summary>
    public class NewStringForm : Form
    {
        Label fPromptLabel;
        TextBox fTextBox;
        Button fOkButton;
        Button fCancelButton;

        public NewStringForm()
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(320, 100);

            this.fPromptLabel = new Label();
            this.fPromptLabel.AutoSize = true;
            this.fPromptLabel.Location = new Point(12, 10);

            this.fTextBox = new TextBox();
            this.fTextBox.Name = "fTextBox";
            this.fTextBox.Location = new Point(12, 30);
            this.fTextBox.Width = 296;

            this.fOkButton = new Button();
            this.fOkButton.Name = "fOkButton";
            this.fOkButton.Text = "OK";
            this.fOkButton.Location = new Point(152, 66);
            this.fOkButton.Click += delegate(object sender, EventArgs e)
            {
                if (this.fTextBox.Text.Length == 0)
                {
                    MessageBox.Show("Please enter a value.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                this.Finish(DialogResult.OK);
            };

            this.fCancelButton = new Button();
            this.fCancelButton.Name = "fCancelButton";
            this.fCancelButton.Text = "Cancel";
            this.fCancelButton.Location = new Point(233, 66);
            this.fCancelButton.Click += delegate(object sender, EventArgs e)
            {
                this.Finish(DialogResult.Cancel);
            };

            this.Controls.Add(this.fPromptLabel);
            this.Controls.Add(this.fTextBox);
            this.Controls.Add(this.fOkButton);
            this.Controls.Add(this.fCancelButton);

            this.AcceptButton = this.fOkButton;
            this.CancelButton = this.fCancelButton;
        }

        /// <summary>
        /// Shows the form modally with the given title and prompt and an empty text box.
        /// </summary>
        public DialogResult ShowDialog(string title, string prompt)
        {
            this.Text = title;
            this.fPromptLabel.Text = prompt;
            this.fTextBox.Text = string.Empty;

            return this.ShowDialog();
        }

        /// <summary>
        /// The text entered.
        /// </summary>
        public string String
        {
            get { return this.fTextBox.Text; }
        }

        /// <summary>
        /// Setting the result ends a modal show; a modeless show is hidden instead.
        /// </summary>
        private void Finish(DialogResult result)
        {
            this.DialogResult = result;

            if (!this.Modal)
                this.Hide();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            // Closing a modeless form would dispose this shared instance.
            if (!this.Modal && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.Hide();
            }
        }
    }
}
