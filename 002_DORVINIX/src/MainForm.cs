using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DORVINIX.Core;
using DORVINIX.Controls;
using DORVINIX.UI;
using DORVINIX.UI.Menus;

namespace DORVINIX
{
    /// <summary>
    /// The program window. Before login it shows the registered profiles; Login swaps in the menu,
    /// the main tool strip, the main panel and the status strip, and Logout swaps them back out.
    /// </summary>
    public class MainForm : Form
    {
        WelcomeScreen fWelcomeScreen;
        List<BasicProfileData> fWelcomeProfiles;

        MenuStrip fMenuStrip;
        ToolStripMenuItem fFileMenu;
        ToolStripMenuItem fLogoutItem;
        ToolStripMenuItem fExitItem;
        MainToolStrip fMainToolStrip;
        MainPanel fMainPanel;
        MainStatusStrip fMainStatusStrip;

        /// <summary>
        /// Runs before any profile exists and before Program.MainForm is set, so nothing here may
        /// reach the active profile or the main form through Program.
        /// </summary>
        public MainForm()
        {
            this.Text = "DORVINIX";
            this.Size = new Size(1000, 700);
            this.StartPosition = FormStartPosition.CenterScreen;

            this.fWelcomeProfiles = new List<BasicProfileData>();
            this.fWelcomeScreen = new WelcomeScreen();
            this.fWelcomeScreen.Dock = DockStyle.Fill;

            this.fLogoutItem = new ToolStripMenuItem("Log Out");
            this.fLogoutItem.Click += delegate(object sender, EventArgs e)
            {
                Program.Logout();
            };

            this.fExitItem = new ToolStripMenuItem("Exit");
            this.fExitItem.Click += delegate(object sender, EventArgs e)
            {
                this.Close();
            };

            this.fFileMenu = new ToolStripMenuItem("File");
            this.fFileMenu.DropDownItems.Add(this.fLogoutItem);
            this.fFileMenu.DropDownItems.Add("-");
            this.fFileMenu.DropDownItems.Add(this.fExitItem);

            this.fMenuStrip = new MenuStrip();
            this.fMenuStrip.Dock = DockStyle.Top;
            this.fMenuStrip.Items.Add(this.fFileMenu);
            this.fMenuStrip.Items.Add(new EditMenu());
            this.fMenuStrip.Items.Add(new ToolsMenu());
            this.fMenuStrip.Items.Add(new HelpMenu());

            this.fMainToolStrip = new MainToolStrip();

            this.fMainPanel = new MainPanel();
            this.fMainPanel.Dock = DockStyle.Fill;

            this.fMainStatusStrip = new MainStatusStrip();
            this.fMainStatusStrip.Dock = DockStyle.Bottom;

            this.MainMenuStrip = this.fMenuStrip;
            this.Controls.Add(this.fWelcomeScreen);

            // The menus and the tool strip listen to the option events, so they take the
            // all-off state from here on.
            Program.UIManager.AllOptionsOff();
        }

        public MainPanel MainPanel
        {
            get { return this.fMainPanel; }
        }

        /// <summary>
        /// Lists each registered profile on the welcome screen; the list is null when the
        /// initialization file registers none.
        /// </summary>
        public void ShowWelcomeScreen(List<BasicProfileData> profiles)
        {
            if (profiles == null)
                return;

            foreach (BasicProfileData data in profiles)
            {
                this.AddWelcomeProfile(data);
            }
        }

        /// <summary>
        /// Replaces the welcome screen with the main layout: the profile tree on the left and the
        /// profile's welcome screen on the right, as ControlManager restores them after a property
        /// closes.
        /// </summary>
        public void Login(UserProfile profile)
        {
            // A profile created in this session is listed too, so that it shows after a log-out.
            if (!this.fWelcomeProfiles.Contains(profile.BasicData))
                this.AddWelcomeProfile(profile.BasicData);

            this.SuspendLayout();
            this.Controls.Remove(this.fWelcomeScreen);
            // Docking runs in reverse add order: the menu goes on top, the tool strip below it,
            // the status strip at the bottom and the main panel fills the rest.
            this.Controls.Add(this.fMainPanel);
            this.Controls.Add(this.fMainStatusStrip);
            this.Controls.Add(this.fMainToolStrip);
            this.Controls.Add(this.fMenuStrip);
            this.ResumeLayout();

            this.fMainStatusStrip.ProfileLabel.Text = profile.BasicData.ProfileName;

            ProfileNavigationTreeView tree = Program.ControlManager.ProfileNavigationTreeView;
            tree.LoadProfile(profile);

            MainWindowManager left = new MainWindowManager();
            left.Title = profile.BasicData.ProfileName;
            left.Control = tree;
            left.ToolStripManager = tree.ToolStripManager;

            MainWindowManager right = new MainWindowManager();
            right.Title = "Welcome";
            right.ToolStripManager = new DORVINIX.Controls.ToolStripManager();

            Program.ControlManager.WelcomeProfileScreen.Profile = profile;

            right.Control = Program.ControlManager.WelcomeProfileScreen;

            this.fMainPanel.LeftWindowManager = left;
            this.fMainPanel.RightWindowManager = right;
        }

        /// <summary>
        /// Closes an open property, saves the profile and shows the welcome screen again.
        /// </summary>
        public void Logout()
        {
            if (Program.ActiveUserProfile.ActiveProperty != null)
            {
                Program.ActiveUserProfile.CloseProperty();
                Program.ControlManager.CloseProperty();
            }

            Program.ActiveUserProfile.Save();

            this.SuspendLayout();
            this.Controls.Remove(this.fMenuStrip);
            this.Controls.Remove(this.fMainToolStrip);
            this.Controls.Remove(this.fMainStatusStrip);
            this.Controls.Remove(this.fMainPanel);
            this.Controls.Add(this.fWelcomeScreen);
            this.ResumeLayout();

            // The active UI object belonged to the profile just closed.
            Program.UIManager.AllOptionsOff();
        }

        internal void AddWelcomeProfile(BasicProfileData data)
        {
            this.fWelcomeProfiles.Add(data);
            this.fWelcomeScreen.AddProfile(data);
        }
    }
}
