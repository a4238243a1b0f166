/*
 * A tree node that stands for one cost group and mirrors it. Setting CostGroup subscribes to the
 * group's events, so added or removed subgroups and costs add or remove child nodes, and a name
 * change refreshes the node. Initialize then builds the existing children recursively, subgroups
 * first, and subgroup nodes are kept ahead of cost nodes. GroupAlignment is static and shared by
 * every group node. Changing it raises a static event that each node handles by re-running Setup.
 * CostGroup must be set before Initialize or NavigateTo(CostGroup) is used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DORVINIX.Finance;

namespace DORVINIX.Finance.Controls
{
    public class CostTreeGroupNode : CostTreeNode
    {
        private CostGroup fCostGroup;
        private static int fGroupAlignment = 500;
        public static event EventHandler AlignmentChanged;
        /// <summary>
        /// The setter raises AlignmentChanged on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public static int GroupAlignment
        {
            get
            {
                return fGroupAlignment;
            }
            set
            {
                fGroupAlignment = value;
                if (AlignmentChanged != null)
                    AlignmentChanged(null, EventArgs.Empty);
            }
        }
        public CostTreeGroupNode(CostTreeView ctv, Font f, Graphics g, int indent)
            : base(ctv, f, g, indent)
        {
            NodeFont = f;
            this.ContextMenuStrip = fCostTreeView.CostGroupMenuStrip;
            this.ImageIndex = 0;
            Alignment = GroupAlignment;
            // Every group node subscribes at construction, so a single change realigns all of
            // them.
            AlignmentChanged += delegate(object o, EventArgs e)
            {
                Alignment = GroupAlignment;
                this.Setup();
            };
        }
        /// <summary>
        /// Tag holds the group, so the parent's removal loop and AddCostGroup's ordering check can
        /// recognise this node.
        /// </summary>
        public CostGroup CostGroup
        {
            set
            {
                fCostGroup = value;
                this.Tag = fCostGroup;
                this.Setup();
                
                fCostGroup.GroupAdded += delegate(object costGroup, EventArgs e)
                {
                    // Add Group
                    CostTreeGroupNode newCostGroupNode =
                        AddCostGroup((CostGroup)costGroup);
                    // A group added later may already contain items, so its new node is filled
                    // from the group's current contents.
                    newCostGroupNode.Initialize();
                };
                fCostGroup.GroupRemoved += delegate(object costGroup, EventArgs e) { RemoveCostGroup((CostGroup)costGroup); };
                fCostGroup.CostAdded += delegate(object cost, EventArgs e) { AddCost((Cost)cost); };
                fCostGroup.CostRemoved += delegate(object cost, EventArgs e) { RemoveCost((Cost)cost); };
                fCostGroup.NameChanged += delegate(object o, EventArgs e) { Setup(); };
            }
        }
        protected override string CostName
        {
            get
            {
                return fCostGroup.Name;
            }
        }
        protected override string AmountString
        {
            get
            {
                return fCostGroup.GetTotal().ToString(true, true);
            }
        }
        protected override bool IsPositive()
        {
            // A total of zero cents counts as not positive.
            return fCostGroup.GetTotal().Cents > 0;
        }
        /// <summary>
        /// Creates a child node one indent step deeper and inserts it before the first child tagged
        /// with a Cost. Example: children [G1, C1, C2] become [G1, G2, C1, C2]. With no cost
        /// children, the node is appended. The totals are then updated up the tree and the node is
        /// expanded.
        /// </summary>
        private CostTreeGroupNode AddCostGroup(CostGroup g)
        {
            CostTreeGroupNode costGroupNode = new CostTreeGroupNode(this.fCostTreeView,
                this.NodeFont, fGraphics, fIndent + CostTreeNode.Increment);
            costGroupNode.CostGroup = g;
            bool inserted = false;
            for (int i = 0; i < Nodes.Count; i++)
            {
                if (Nodes[i].Tag is Cost)
                {
                    Nodes.Insert(i, costGroupNode);
                    inserted = true;
                    break;
                }
            }
            if (!inserted)
                Nodes.Add(costGroupNode);
            this.UpdateToRoot();
            this.Expand();
            return costGroupNode;
        }
        private void RemoveCostGroup(CostGroup g)
        {
            // A group has one node, and the loop ends once it is removed, before the changed
            // collection is enumerated further.
            foreach (TreeNode node in Nodes)
            {
                // The tag is compared by reference with the removed group.
                if (node.Tag == g)
                {
                    Nodes.Remove(node);
                    break;
                }
            }
            this.UpdateToRoot();
        }
        /// <summary>
        /// Cost nodes are always appended, which keeps them after every subgroup node.
        /// </summary>
        private void AddCost(Cost c)
        {
            CostTreeCostNode costNode = new CostTreeCostNode(this.fCostTreeView, this.NodeFont,
                fGraphics, fIndent + CostTreeNode.Increment);
            costNode.Cost = c;
            this.Nodes.Add(costNode);
            this.Expand();
            this.UpdateToRoot();
        }
        private void RemoveCost(Cost c)
        {
            foreach (TreeNode node in Nodes)
            {
                if (node.Tag == c)
                {
                    Nodes.Remove(node);
                    break;
                }
            }
            this.UpdateToRoot();
        }
        /// <summary>
        /// Subgroups are built before costs, and each subgroup node initializes its own subtree.
        /// </summary>
        public void Initialize()
        {
            foreach (CostGroup g in fCostGroup.CostGroups)
            {
                CostTreeGroupNode n = AddCostGroup(g);
                n.Initialize();
            }
            foreach (Cost cost in fCostGroup)
            {
                AddCost(cost);
            }
        }
        /// <summary>
        /// Searches depth first and selects the node showing this cost. A matching cost node ends
        /// this level's loop. A match inside a subgroup does not stop it, so the remaining siblings
        /// are still scanned.
        /// </summary>
        internal void NavigateTo(Cost cost)
        {
            foreach (TreeNode node in this.Nodes)
            {
                if (node is CostTreeCostNode)
                {
                    if (((CostTreeCostNode)node).Cost != cost)
                        continue;
                    else
                        TreeView.SelectedNode = node;
                    return;
                }
                if (node is CostTreeGroupNode)
                {
                    ((CostTreeGroupNode)node).NavigateTo(cost);
                }
            }
        }
        /// <summary>
        /// Selects this node if it shows the group. Otherwise the search continues into every
        /// subgroup node.
        /// </summary>
        internal void NavigateTo(CostGroup g)
        {
            if(fCostGroup == g)
            {
                this.TreeView.SelectedNode = this;
                return;
            }
            foreach (TreeNode node in this.Nodes)
            {
                if (node is CostTreeGroupNode)
                {
                    ((CostTreeGroupNode)node).NavigateTo(g);
                }
            }
        }
    }
}
