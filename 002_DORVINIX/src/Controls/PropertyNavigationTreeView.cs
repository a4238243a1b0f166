using System;
using System.Windows.Forms;

using DORVINIX.Controls.Navigation;
using DORVINIX.Finance.Controls;
using DORVINIX.RealEstate;

namespace DORVINIX.Controls
{
    /// <summary>
    /// The navigation tree of the open property: its comps, contacts, tasks, images and costs.
    /// </summary>
    public class PropertyNavigationTreeView : NavigationTreeView
    {
        private CompGroupTreeNode fCompGroupTreeNode;
        private ContactGroupTreeNode fContactGroupTreeNode;
        private TaskGroupTreeNode fTaskGroupTreeNode;
        private ImageGroupTreeNode fImageGroupTreeNode;
        private CostConfigurationControl fCostConfigurationControl;
        private MainWindowTreeNode fCostTreeNode;

        /// <summary>
        /// Creates the tree empty; the nodes are built when a property is set.
        /// </summary>
        public PropertyNavigationTreeView(ImageList imageList)
            : base(imageList, new PropertyNavigationToolStripManager())
        {
        }

        /// <summary>
        /// Builds the nodes of the given property. The group nodes are new for each property,
        /// because their grids take the active profile's columns. The images and costs nodes hold
        /// controls of their own and are refilled instead; the cost control listens to the cost
        /// manager from its creation on, so only one is ever made.
        /// </summary>
        public Property Property
        {
            set
            {
                ClearNodes();

                fCompGroupTreeNode = new CompGroupTreeNode();
                // Comp nodes use image 0, the house.
                fCompGroupTreeNode.ImageIndex = 0;
                fCompGroupTreeNode.SelectedImageIndex = 0;
                AddGroupTreeNode(fCompGroupTreeNode, value.CompList);

                fContactGroupTreeNode = new ContactGroupTreeNode();
                AddGroupTreeNode(fContactGroupTreeNode, value.ContactList);

                fTaskGroupTreeNode = new TaskGroupTreeNode();
                AddGroupTreeNode(fTaskGroupTreeNode, value.TaskList);

                if (fImageGroupTreeNode == null)
                    fImageGroupTreeNode = new ImageGroupTreeNode();
                // The node shares the property's list, so images it loads are the property's.
                fImageGroupTreeNode.ImageFiles = value.ImageList;
                Nodes.Add(fImageGroupTreeNode);

                if (fCostTreeNode == null)
                    CreateCostTreeNode();
                fCostConfigurationControl.RootCostGroup = value.CostProfile;
                Nodes.Add(fCostTreeNode);
            }
        }

        /// <summary>
        /// Gets the cost tree of the open property.
        /// </summary>
        public CostTreeView CostTreeView
        {
            get { return fCostConfigurationControl.CostTreeView; }
        }

        /// <summary>
        /// Empties the nodes of the closed property and removes them.
        /// </summary>
        public void Cleanup()
        {
            ClearNodes();

            fCompGroupTreeNode.Cleanup();
            fContactGroupTreeNode.Cleanup();
            fTaskGroupTreeNode.Cleanup();
            fImageGroupTreeNode.Cleanup();
            fCostConfigurationControl.CostTreeView.Nodes.Clear();
        }

        private void CreateCostTreeNode()
        {
            fCostConfigurationControl = new CostConfigurationControl();
            // The cost manager raises its own selection events, which the cost tool strip
            // follows.
            fCostConfigurationControl.CostTreeView.CostSelected +=
                new CostTreeView.CostSelectionEventHandler(Program.CostManager.SelectCost);
            fCostConfigurationControl.CostTreeView.CostGroupSelected +=
                new CostTreeView.CostGroupSelectionEventHandler(Program.CostManager.SelectCostGroup);

            fCostTreeNode = new MainWindowTreeNode();
            fCostTreeNode.Text = "Costs";
            fCostTreeNode.ImageIndex = 2;
            fCostTreeNode.SelectedImageIndex = 2;
            fCostTreeNode.MainWindowManager.Title = "Costs";
            fCostTreeNode.MainWindowManager.ToolStripManager = fCostConfigurationControl.ToolStripManager;
            fCostTreeNode.MainWindowManager.Control = fCostConfigurationControl;
            // The cost tool strip acts on the selected cost or group, so the root group is
            // selected when the costs are shown with nothing selected.
            fCostTreeNode.PreparingData += delegate
            {
                CostTreeView costTreeView = fCostConfigurationControl.CostTreeView;
                if (costTreeView.SelectedNode == null)
                    costTreeView.SelectedNode = costTreeView.Nodes[0];
            };
        }
    }
}
