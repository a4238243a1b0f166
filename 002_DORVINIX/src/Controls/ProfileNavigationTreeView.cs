using System;
using System.Windows.Forms;

using DORVINIX.Core;
using DORVINIX.Controls.Navigation;
using DORVINIX.RealEstate;

namespace DORVINIX.Controls
{
    /// <summary>
    /// The navigation tree of the logged-in profile: its properties, contacts, tasks and documents,
    /// and the calendar. Double-clicking a property opens it.
    /// </summary>
    public class ProfileNavigationTreeView : NavigationTreeView
    {
        private PropertyGroupTreeNode fPropertyGroupTreeNode;

        /// <summary>
        /// Creates the tree empty: the group nodes' grids need a logged-in profile, so the nodes
        /// are built by LoadProfile.
        /// </summary>
        public ProfileNavigationTreeView(ImageList imageList)
            : base(imageList, new ProfileNavigationToolStripManager())
        {
            this.NodeMouseDoubleClick += delegate(object sender, TreeNodeMouseClickEventArgs e)
            {
                if (e.Node.Tag is Property)
                    Program.ActiveUserProfile.OpenProperty((Property)e.Node.Tag);
            };
        }

        /// <summary>
        /// Gets the properties node; null until a profile is loaded.
        /// </summary>
        public PropertyGroupTreeNode PropertyGroupTreeNode
        {
            get { return fPropertyGroupTreeNode; }
        }

        /// <summary>
        /// Replaces the nodes with those of the given profile, which must be the active one.
        /// </summary>
        public void LoadProfile(UserProfile profile)
        {
            ClearNodes();

            fPropertyGroupTreeNode = new PropertyGroupTreeNode();
            AddGroupTreeNode(fPropertyGroupTreeNode, profile.PropertyList.Items);
            AddGroupTreeNode(new ContactGroupTreeNode(), profile.ContactList.Items);
            AddGroupTreeNode(new TaskGroupTreeNode(), profile.TaskList.Items);
            AddGroupTreeNode(new DocumentGroupTreeNode(), profile.DocumentList.Items);

            MainWindowTreeNode calendarNode = new MainWindowTreeNode();
            calendarNode.Text = "Calendar";
            calendarNode.ImageIndex = 7;
            calendarNode.SelectedImageIndex = 7;
            calendarNode.MainWindowManager.Title = "Calendar";
            // The month panel is created after login, so it is fetched each time the node is
            // shown rather than now.
            calendarNode.PreparingData += delegate(object sender, EventArgs e)
            {
                MonthPanel monthPanel = Program.ControlManager.MonthPanel;
                // The days list the tasks when their month is set, so it is set again to show the
                // tasks added or changed since.
                monthPanel.SetMonth(monthPanel.CurrentMonth, monthPanel.CurrentYear);
                calendarNode.MainWindowManager.Control = monthPanel;
                calendarNode.MainWindowManager.ToolStripManager = monthPanel.ToolStripManager;
            };
            Nodes.Add(calendarNode);
        }
    }
}
