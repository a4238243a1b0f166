/*
 * Shows the list of registered profiles under a "Registered Profiles" title, with Load Profile and
 * Create New Profile buttons on its tool strip. Until the first profile arrives, the content panel
 * holds only the new-profile panel. AddProfile then stacks a logon panel for each profile and
 * removes the new-profile panel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DORVINIX.Core;

namespace DORVINIX.Controls
{
    public partial class WelcomeScreen : TitleToolContentPanel
    {
        /// <summary>
        /// Supplies the welcome screen's own tool strip buttons; the panel calls Initialize when
        /// the manager is set and Cleanup when another manager replaces it.
        /// </summary>
        private class WelcomeToolStripManager : ToolStripManager
        {
            ToolStripButton fNewProfileButton;
            ToolStripButton fLoadProfileButton;
            ToolStripSeparator fSeparator;

            public WelcomeToolStripManager()
            {
                this.fNewProfileButton = new System.Windows.Forms.ToolStripButton("Create New Profile",
                    DORVINIX.Properties.Resources.VSClassTransparent);
                this.fNewProfileButton.ImageTransparentColor = System.Drawing.Color.Lime;
                // The new-profile form is modal and is disposed as soon as it closes.
                this.fNewProfileButton.Click += delegate(object sender, EventArgs e)
                {
                    using (NewProfileForm p = new NewProfileForm())
                        p.ShowDialog();
                };

                this.fLoadProfileButton = new ToolStripButton("Load Profile",
                    DORVINIX.Properties.Resources.OpenIcon2);
                this.fLoadProfileButton.ImageTransparentColor = System.Drawing.Color.Lime;
                // Only a file the user confirms with OK is passed to Program.LoadProfile; the
                // dialog is disposed in both cases.
                this.fLoadProfileButton.Click += delegate(object sender, EventArgs e)
                {
                    OpenFileDialog d = new OpenFileDialog();
                    d.Filter = "User Profile Files (*.xml)|*.xml";
                    DialogResult result = d.ShowDialog();
                    if (result == DialogResult.OK)
                        Program.LoadProfile(d.FileName);
                    d.Dispose();
                };

                this.fSeparator = new System.Windows.Forms.ToolStripSeparator();
            }

            /// <summary>
            /// Left to right the strip shows Load Profile, a separator, then Create New Profile.
            /// </summary>
            public override void Initialize()
            {
                this.fToolStrip.Items.Add(this.fLoadProfileButton);
                this.fToolStrip.Items.Add(this.fSeparator);
                this.fToolStrip.Items.Add(this.fNewProfileButton);
            }

            public override void Cleanup()
            {
                this.fToolStrip.Items.Remove(this.fNewProfileButton);
                this.fToolStrip.Items.Remove(this.fSeparator);
                this.fToolStrip.Items.Remove(this.fLoadProfileButton);
            }
        }

        /// <summary>
        /// Every profile handed to AddProfile is appended here in call order.
        /// </summary>
        List<BasicProfileData> fProfiles;

        /// <summary>
        /// Creates a new WelcomeScreen.
        /// </summary>
        public WelcomeScreen()
        {
            this.fProfiles = new List<BasicProfileData>();

            this.TitleLabel.Text = "Registered Profiles";

            // Setting the manager cleans up the panel's default manager, then adds this manager's
            // buttons to the tool strip.
            this.ToolStripManager = new WelcomeToolStripManager();
            this.fMainPanel = new Panel();
            base.ContentControl = this.fMainPanel;
            
            this.fNewProfilePanel = new NewProfilePanel();
            this.fNewProfilePanel.Dock = DockStyle.Top;
            this.fMainPanel.Controls.Add(this.fNewProfilePanel);
        }


        /// <summary>
        /// Each call appends the data and docks a new logon panel at the top of the main panel. The
        /// logon panel shows a password box only when the profile is password protected.
        /// </summary>
        public void AddProfile(BasicProfileData data)
        {
            this.fProfiles.Add(data);

            ProfileLogonPanel p = new ProfileLogonPanel();
            p.ProfileData = data;
            p.ShowPasswordBox = data.IsPasswordProtected;
            p.Dock = DockStyle.Top;
            this.fMainPanel.Controls.Add(p);

            // After the first profile the new-profile panel is gone. Later calls ask to remove a
            // panel that is no longer there, and the collection ignores that.
            this.fMainPanel.Controls.Remove(this.fNewProfilePanel);
        }
    }
}
