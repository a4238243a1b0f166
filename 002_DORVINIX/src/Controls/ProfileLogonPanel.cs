/*
 * Builds one fixed-height row that holds a bold profile name, a password box that starts hidden
 * and a Log In button. The owner sets ProfileData, which stores the profile and shows its name,
 * and ShowPasswordBox, which only toggles the box. ProfileData must be set before the button is
 * clicked, because LogIn reads the stored profile. LogIn checks the password only for a protected
 * profile and then hands the profile to Program.Login.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DORVINIX.Core;

namespace DORVINIX.Controls
{
    /// <summary>
    /// One row of the welcome screen: a registered profile's name, a password box when the
    /// profile is protected, and a button that logs in to it.
    /// </summary>
    public class ProfileLogonPanel : UserControl
    {
        BasicProfileData fProfileData;
        Label fNameLabel;
        TextBox fPasswordBox;
        Button fLoginButton;

        public ProfileLogonPanel()
        {
            this.Height = 36;

            this.fNameLabel = new Label();
            this.fNameLabel.Name = "fNameLabel";
            this.fNameLabel.AutoSize = false;
            // AutoEllipsis with a fixed 180-pixel width cuts a long name short with an ellipsis,
            // so it stays clear of the password box at x 196.
            this.fNameLabel.AutoEllipsis = true;
            this.fNameLabel.Font = new Font(this.Font, FontStyle.Bold);
            this.fNameLabel.Location = new Point(8, 10);
            this.fNameLabel.Size = new Size(180, 18);

            this.fPasswordBox = new TextBox();
            this.fPasswordBox.Name = "fPasswordBox";
            this.fPasswordBox.UseSystemPasswordChar = true;
            this.fPasswordBox.Location = new Point(196, 7);
            this.fPasswordBox.Width = 140;
            this.fPasswordBox.Visible = false;

            this.fLoginButton = new Button();
            this.fLoginButton.Name = "fLoginButton";
            this.fLoginButton.Text = "Log In";
            this.fLoginButton.Location = new Point(344, 6);
            this.fLoginButton.Click += delegate(object sender, EventArgs e)
            {
                this.LogIn();
            };

            this.Controls.Add(this.fNameLabel);
            this.Controls.Add(this.fPasswordBox);
            this.Controls.Add(this.fLoginButton);
        }

        public BasicProfileData ProfileData
        {
            set
            {
                this.fProfileData = value;
                this.fNameLabel.Text = value.ProfileName;
            }
        }

        public bool ShowPasswordBox
        {
            // Only the box's visibility changes here. LogIn decides by IsPasswordProtected, not by
            // whether the box is shown, so the caller keeps the two in step.
            set { this.fPasswordBox.Visible = value; }
        }

        /// <summary>
        /// A protected profile logs in only when the password's hash matches; otherwise nothing
        /// but the message happens.
        /// </summary>
        private void LogIn()
        {
            // The && short-circuits, so VerifyPassword is called only for a protected profile.
            if (this.fProfileData.IsPasswordProtected
                && !Program.VerifyPassword(this.fProfileData, this.fPasswordBox.Text))
            {
                MessageBox.Show("Invalid password", "Log In", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The box is cleared only on success, so a mistyped password stays in it to be
            // corrected.
            this.fPasswordBox.Text = string.Empty;
            Program.Login(this.fProfileData);
        }
    }
}
