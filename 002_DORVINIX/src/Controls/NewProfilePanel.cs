using System;
using System.Windows.Forms;

namespace DORVINIX.Controls
{
    /// <summary>
    /// Shown on the welcome screen while no profile is registered: a line saying so and a button
    /// that creates the first profile.
    /// </summary>
    public class NewProfilePanel : UserControl
    {
        Label fMessageLabel;
        Button fCreateButton;

        public NewProfilePanel()
        {
            this.Height = 40;

            this.fMessageLabel = new Label();
            this.fMessageLabel.Text = "No profile exists yet.";
            this.fMessageLabel.AutoSize = true;
            this.fMessageLabel.Location = new System.Drawing.Point(8, 13);

            this.fCreateButton = new Button();
            this.fCreateButton.Name = "fCreateButton";
            this.fCreateButton.Text = "Create New Profile";
            this.fCreateButton.AutoSize = true;
            this.fCreateButton.Location = new System.Drawing.Point(200, 8);
            this.fCreateButton.Click += delegate(object sender, EventArgs e)
            {
                Program.CreateNewProfile();
            };

            this.Controls.Add(this.fMessageLabel);
            this.Controls.Add(this.fCreateButton);
        }
    }
}
