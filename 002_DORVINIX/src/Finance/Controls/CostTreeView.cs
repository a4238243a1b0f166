using System;

namespace DORVINIX.Finance.Controls
{
    /// <summary>
    /// This type is used to display costs organized into cost groups.
    /// </summary>
    public class CostTreeView : System.Windows.Forms.TreeView
    {
        CostGroupMenuStrip fCostGroupMenuStrip = new CostGroupMenuStrip();
        CostMenuStrip fCostMenuStrip = new CostMenuStrip();

        public delegate void CostSelectionEventHandler(Cost c);
        public event CostSelectionEventHandler CostSelected;

        public delegate void CostGroupSelectionEventHandler(CostGroup g);
        public event CostGroupSelectionEventHandler CostGroupSelected;

        public event EventHandler NodeSelected;


        int fCurrentWidth = 0;
        /// <summary>
        /// Creates a CostTreeView.
        /// </summary>
        public CostTreeView()
        {
            this.HideSelection = false;
            this.Indent = 20;
            this.fCurrentWidth = 0;
            this.ItemHeight = 16;

            this.ImageList = new System.Windows.Forms.ImageList();
            this.ImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.ImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.ImageList.TransparentColor = System.Drawing.Color.Lime;
            // Image order matters: index 0 is the folder for groups and index 1 the document for
            // costs.
            this.ImageList.Images.Add(DORVINIX.Properties.Resources.TreeViewFolderIcon);
            this.ImageList.Images.Add(DORVINIX.Properties.Resources.WordDocument16White);
            
            this.AfterSelect += delegate(object sender, System.Windows.Forms.TreeViewEventArgs e)
            {
                // Every node's Tag must implement IUIObject, or this cast throws before any event
                // fires.
                Program.UIManager.ActiveObject = (DORVINIX.UI.IUIObject)e.Node.Tag;

                if (e.Node.Tag is Cost)
                {
                    if (this.CostSelected != null)
                        this.CostSelected((Cost)e.Node.Tag);
                }
                else if (e.Node.Tag is CostGroup)
                {
                    if (this.CostGroupSelected != null)
                        this.CostGroupSelected((CostGroup)e.Node.Tag);
                }

                // Fires after the typed event for every selection, with the selected node as
                // sender rather than the tree.
                if (this.NodeSelected != null)
                    this.NodeSelected(this.SelectedNode, EventArgs.Empty);
            };

            this.MouseDown += delegate(object sender, System.Windows.Forms.MouseEventArgs e)
            {
                // Selects the node under any mouse button, so a right-click context menu acts on
                // that node. Clicking empty space sets the selection to null.
                this.SelectedNode = this.GetNodeAt(e.X, e.Y);

            };
        }

        /// <summary>
        /// The menus belong to the nodes, not to the tree, so no form hands them a key: while the
        /// tree has the focus, the selected node's menu takes the shortcuts it shows, such as
        /// Ctrl+P for Print.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            if (this.SelectedNode != null && this.SelectedNode.ContextMenuStrip != null)
            {
                foreach (System.Windows.Forms.ToolStripItem item in this.SelectedNode.ContextMenuStrip.Items)
                {
                    System.Windows.Forms.ToolStripMenuItem menuItem = item as System.Windows.Forms.ToolStripMenuItem;
                    if (menuItem != null && menuItem.Enabled && menuItem.ShortcutKeys == keyData)
                    {
                        menuItem.PerformClick();
                        return true;
                    }
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Relayout only when width moved by more than 40 px since the last one. fCurrentWidth
            // starts at 0, so the first real resize always passes.
            if (Math.Abs(this.fCurrentWidth - this.Width) > 40)
            {
                this.fCurrentWidth = this.Width;

                // These alignments are static, so every CostTreeView shares them. At width 300,
                // groups align at 250 and costs at 150.
                CostTreeGroupNode.GroupAlignment = this.Width - 50;
                CostTreeCostNode.CostAlignment = this.Width - 150;
            }
        }

        /// <summary>
        /// Sets the root CostGroup.
        /// </summary>
        /// <value>The CostGroup to use as the root of the tree.</value>
        [System.ComponentModel.Browsable(false)]
        public CostGroup RootCostGroup
        {
            set
            {
                // Each assignment rebuilds the tree from scratch and drops the old nodes.
                this.Nodes.Clear();
                // Mono keeps the selected node of a cleared tree, so the selection is dropped too
                // and the Costs node selects the new root when it is shown.
                this.SelectedNode = null;

                CostTreeGroupNode node = new CostTreeGroupNode(this, new System.Drawing.Font("Arial", 9, System.Drawing.FontStyle.Regular),
                    this.CreateGraphics(), 24);
                node.CostGroup = value;
                node.Initialize();
                this.Nodes.Add(node);

                // Leaves only the root visible after a rebuild.
                this.CollapseAll();
            }
        }

        public CostGroupMenuStrip CostGroupMenuStrip
        {
            get { return this.fCostGroupMenuStrip; }
        }

        public CostMenuStrip CostMenuStrip
        {
            get { return this.fCostMenuStrip; }
        }

        /// <summary>
        /// Selects the first node below the selected one, in tree order, whose group or cost name
        /// contains the text, ignoring case. Returns false, with the selection left, when none does.
        /// </summary>
        public bool SelectBelow(string text)
        {
            System.Windows.Forms.TreeNode found = FindBelow(this.SelectedNode.Nodes, text.ToLower());
            if (found == null)
                return false;
            this.SelectedNode = found;
            return true;
        }

        private static System.Windows.Forms.TreeNode FindBelow(System.Windows.Forms.TreeNodeCollection nodes, string text)
        {
            foreach (System.Windows.Forms.TreeNode node in nodes)
            {
                if (((DORVINIX.Core.IBaseObject)node.Tag).Name.ToLower().Contains(text))
                    return node;
                System.Windows.Forms.TreeNode found = FindBelow(node.Nodes, text);
                if (found != null)
                    return found;
            }
            return null;
        }

        public void NavigateTo(Cost c)
        {
            // Requires RootCostGroup to have been set; with no nodes, Nodes[0] throws.
            CostTreeGroupNode node = (CostTreeGroupNode)this.Nodes[0];
            node.NavigateTo(c);
        }

        public void NavigateTo(CostGroup g)
        {
            CostTreeGroupNode node = (CostTreeGroupNode)this.Nodes[0];
            node.NavigateTo(g);
        }
    }
}
