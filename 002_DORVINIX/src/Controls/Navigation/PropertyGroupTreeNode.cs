using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DORVINIX.RealEstate;

namespace DORVINIX.Controls.Navigation
{
    /// <summary>
    /// The profile's properties, arranged by group. Each property node shows the property in the
    /// shared information panel.
    /// </summary>
    public class PropertyGroupTreeNode : GroupTreeNode<Property>
    {
        public PropertyGroupTreeNode()
            : base("Properties")
        {
            // Image 0 is the house, used for the group node and each property node.
            this.ImageIndex = 0;
            this.SelectedImageIndex = 0;
        }

        /// <summary>
        /// No sorters are added, so properties sort by group only.
        /// </summary>
        protected override void GetItemSorters(List<ItemSorter> sorters)
        {
        }

        protected override void PrintButtonClicked(object sender, EventArgs e)
        {
            PropertyPrintSheet ps = new PropertyPrintSheet();
            ps.Objects.Clear();
            // The sender is the List<Property> of the group node selected last.
            ps.Objects.AddRange((List<Property>)sender);
            ps.Print();
        }

        protected override TreeNode GetItemNode(Property item)
        {
            MainWindowTreeNode node = new MainWindowTreeNode();
            MainWindowManager manager = new MainWindowManager();
            node.Text = item.Name;
            manager.Title = "Property: " + item.Name;
            manager.ToolStripManager = new ToolStripManager();
            manager.Control = Program.ControlManager.InformationPanel;
            node.MainWindowManager = manager;

            node.ImageIndex = 0;
            node.SelectedImageIndex = 0;
            node.Tag = item;
            // The one information panel serves every property, so it is loaded with this node's
            // property only when the node is shown.
            node.PreparingData += delegate(object sender, EventArgs e)
            {
                Program.ControlManager.InformationPanel.Object = (Property)node.Tag;
                Program.ControlManager.InformationPanel.ConfigureData();
            };

            return node;
        }
    }
}
