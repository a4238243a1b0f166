using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DORVINIX.Core;

namespace DORVINIX.Controls
{
    /// <summary>
    /// Creates a profile: its name and an optional password typed twice. OK writes the profile's
    /// data and an empty profile file, then logs in to it, which registers it.
    /// </summary>
    public class NewProfileForm : Form
    {
        TextBox fNameBox;
        TextBox fPasswordBox;
        TextBox fConfirmPasswordBox;
        Button fOkButton;
        Button fCancelButton;

        public NewProfileForm()
        {
            this.Text = "New Profile";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(350, 145);

            this.fNameBox = new TextBox();
            this.fNameBox.Name = "fNameBox";
            this.fNameBox.Location = new Point(135, 12);
            this.fNameBox.Width = 200;

            this.fPasswordBox = new TextBox();
            this.fPasswordBox.Name = "fPasswordBox";
            this.fPasswordBox.UseSystemPasswordChar = true;
            this.fPasswordBox.Location = new Point(135, 42);
            this.fPasswordBox.Width = 200;

            this.fConfirmPasswordBox = new TextBox();
            this.fConfirmPasswordBox.Name = "fConfirmPasswordBox";
            this.fConfirmPasswordBox.UseSystemPasswordChar = true;
            this.fConfirmPasswordBox.Location = new Point(135, 72);
            this.fConfirmPasswordBox.Width = 200;

            this.fOkButton = new Button();
            this.fOkButton.Name = "fOkButton";
            this.fOkButton.Text = "OK";
            this.fOkButton.Location = new Point(179, 110);
            this.fOkButton.Click += delegate(object sender, EventArgs e)
            {
                this.CreateProfile();
            };

            this.fCancelButton = new Button();
            this.fCancelButton.Name = "fCancelButton";
            this.fCancelButton.Text = "Cancel";
            this.fCancelButton.DialogResult = DialogResult.Cancel;
            this.fCancelButton.Location = new Point(260, 110);

            this.Controls.Add(CreateLabel("Profile name:", 15));
            this.Controls.Add(this.fNameBox);
            this.Controls.Add(CreateLabel("Password (optional):", 45));
            this.Controls.Add(this.fPasswordBox);
            this.Controls.Add(CreateLabel("Confirm password:", 75));
            this.Controls.Add(this.fConfirmPasswordBox);
            this.Controls.Add(this.fOkButton);
            this.Controls.Add(this.fCancelButton);

            this.AcceptButton = this.fOkButton;
            this.CancelButton = this.fCancelButton;
        }

        /// <summary>
        /// The data fields are set through the information manager, whose fields copy each value
        /// into the BasicProfileData; Program.Login then registers the profile in
        /// Initialization.xml.
        /// </summary>
        private void CreateProfile()
        {
            string name = this.fNameBox.Text.Trim();
            string password = this.fPasswordBox.Text;

            if (name.Length == 0)
            {
                MessageBox.Show("Please enter a profile name.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (!password.Equals(this.fConfirmPasswordBox.Text))
            {
                MessageBox.Show("The passwords do not match.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Saving over an existing profile's folder would replace its file with an empty one.
            if (RefuseTakenName(name, this.Text))
                return;

            BasicProfileData data = new BasicProfileData();
            InformationGroup group = data.InformationManager.Groups["Profile"];
            group["Name"].Value = name;
            group["OpenDate"].Value = DateTime.Now;
            group["IsPasswordProtected"].Value = password.Length > 0;
            if (password.Length > 0)
            {
                group["PasswordHash"].Value = password.GetHashCode();
            }

            Directory.CreateDirectory(Program.FileManager.ProfilesPath + name);
            UserProfile profile = new UserProfile(data);
            profile.Save();

            this.DialogResult = DialogResult.OK;
            this.Close();

            Program.Login(data);
        }

        /// <summary>
        /// A name whose profile folder exists is taken, for a new profile and for a loaded profile
        /// file alike; the user is told so and true is returned.
        /// </summary>
        internal static bool RefuseTakenName(string name, string caption)
        {
            if (!Directory.Exists(Program.FileManager.ProfilesPath + name))
                return false;

            MessageBox.Show("A profile named '" + name + "' already exists.", caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return true;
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
