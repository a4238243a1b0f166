using System;
using System.Drawing;
using System.Windows.Forms;

using DORVINIX.Core;

namespace DORVINIX.Controls
{
    /// <summary>
    /// The right-hand screen shown while a profile is open and no item is chosen: the profile's
    /// name and how many properties, contacts and tasks it holds.
    /// </summary>
    public class WelcomeProfileScreen : UserControl
    {
        Label fNameLabel;
        Label fPropertiesLabel;
        Label fContactsLabel;
        Label fTasksLabel;

        public WelcomeProfileScreen()
        {
            this.BackColor = Color.White;
            this.Padding = new Padding(8);

            this.fNameLabel = new Label();
            this.fNameLabel.Name = "fNameLabel";
            this.fNameLabel.AutoSize = false;
            this.fNameLabel.Height = 32;
            this.fNameLabel.Font = new Font(this.Font.FontFamily, 14F, FontStyle.Bold);
            this.fNameLabel.Dock = DockStyle.Top;

            this.fPropertiesLabel = CreateCountLabel("fPropertiesLabel");
            this.fContactsLabel = CreateCountLabel("fContactsLabel");
            this.fTasksLabel = CreateCountLabel("fTasksLabel");

            // Top-docked controls stack in reverse add order, so the name is added last.
            this.Controls.Add(this.fTasksLabel);
            this.Controls.Add(this.fContactsLabel);
            this.Controls.Add(this.fPropertiesLabel);
            this.Controls.Add(this.fNameLabel);
        }

        /// <summary>
        /// Sets the profile shown; the counts are read at that moment.
        /// </summary>
        public UserProfile Profile
        {
            set
            {
                this.fNameLabel.Text = value.BasicData.ProfileName;
                this.fPropertiesLabel.Text = "Properties: " + value.PropertyList.Items.Count;
                this.fContactsLabel.Text = "Contacts: " + value.ContactList.Items.Count;
                this.fTasksLabel.Text = "Tasks: " + value.TaskList.Items.Count;
            }
        }

        private static Label CreateCountLabel(string name)
        {
            Label label = new Label();
            label.Name = name;
            label.AutoSize = false;
            label.Height = 22;
            label.Dock = DockStyle.Top;
            return label;
        }
    }
}
