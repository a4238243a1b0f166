using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DORVINIX.Core;
using DORVINIX.Controls.Data;
using DORVINIX.Controls.Navigation;
using DORVINIX.Documents;
using DORVINIX.People;
using DORVINIX.RealEstate;
using DORVINIX.Tasks;

namespace DORVINIX.Controls
{
    /// <summary>
    /// The tree in the left half of the main panel. Selecting a node puts the node's navigation
    /// tool strip manager on the tree's own tool strip and, for a MainWindowTreeNode, shows the
    /// node's manager in the right half. Items are added, removed, found and refreshed through the
    /// top-level group node that holds their type.
    /// </summary>
    public class NavigationTreeView : TreeView
    {
        /// <summary>The manager of the tree's own tool strip, given to the left panel with the tree.</summary>
        private ToolStripManager fToolStripManager;
        /// <summary>The navigation manager whose items are on the tree's strip now, or null.</summary>
        private ToolStripManager fShownNavigationToolStripManager;
        /// <summary>True while NavigateTo selects a node, which is then shown.</summary>
        private bool fIsNavigating;
        /// <summary>True while the tree sets its selection without showing the node.</summary>
        private bool fIsRestoringSelection;

        /// <summary>
        /// Creates an empty tree whose nodes take their images from imageList and whose tool strip
        /// carries toolStripManager's items.
        /// </summary>
        protected NavigationTreeView(ImageList imageList, ToolStripManager toolStripManager)
        {
            this.ImageList = imageList;
            // The selected node stays highlighted while the user works in the right half.
            this.HideSelection = false;
            fToolStripManager = toolStripManager;
        }

        /// <summary>
        /// Gets the manager of the tree's own tool strip.
        /// </summary>
        public ToolStripManager ToolStripManager
        {
            get { return fToolStripManager; }
        }

        #region Selection

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);

            if (fIsRestoringSelection)
                return;

            // The user selects by mouse or keyboard, and NavigateTo through the group nodes. Any
            // other selection is the TreeView's own: it picks the first node when it gets the
            // focus, and a neighbour when the selected node is removed, as it is whenever a group
            // node re-sorts its children. Showing that node would replace the right half under
            // the user, so the selection is cleared instead and a click on the node shows it.
            if (e.Action == TreeViewAction.Unknown && !fIsNavigating)
            {
                SelectSilently(null);
                return;
            }

            ShowNode(e.Node);
        }

        /// <summary>
        /// The two trees take turns in the left panel and share its tool strip. Once a tree leaves
        /// the panel, the right half shows something else, so the tree takes its node's items off
        /// the strip and clears its selection; a click on that node shows it again.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);

            if (Parent == null)
            {
                RemoveNavigationToolStripManager();
                SelectSilently(null);
            }
        }

        private void ShowNode(TreeNode node)
        {
            RemoveNavigationToolStripManager();
            ShowNavigationToolStripManager(node);

            if (node is SelectableTreeNode)
                ((SelectableTreeNode)node).OnSelected();

            if (node is MainWindowTreeNode)
            {
                MainWindowTreeNode mainWindowNode = (MainWindowTreeNode)node;
                // The node loads shared controls with its own data before its manager is applied.
                mainWindowNode.PrepareData();
                Program.MainForm.MainPanel.RightWindowManager = mainWindowNode.MainWindowManager;
            }
        }

        /// <summary>
        /// Puts the node's navigation items on the strip the tree's own manager was given, which
        /// is the left panel's tool strip once the tree has been shown there.
        /// </summary>
        private void ShowNavigationToolStripManager(TreeNode node)
        {
            if (!(node is NavigationTreeNode) || fToolStripManager.ToolStrip == null)
                return;

            fShownNavigationToolStripManager = ((NavigationTreeNode)node).NavigationToolStripManager;
            fShownNavigationToolStripManager.ToolStrip = fToolStripManager.ToolStrip;
            fShownNavigationToolStripManager.Initialize();
        }

        private void RemoveNavigationToolStripManager()
        {
            if (fShownNavigationToolStripManager != null)
            {
                fShownNavigationToolStripManager.Cleanup();
                fShownNavigationToolStripManager = null;
            }
        }

        private void SelectSilently(TreeNode node)
        {
            fIsRestoringSelection = true;
            SelectedNode = node;
            fIsRestoringSelection = false;
        }

        /// <summary>
        /// Runs a change that may rebuild the children of group nodes, then selects again the node
        /// that was selected, or the one that replaced it. A rebuilt item node stands for the item
        /// the right half already shows, so it is only selected; a rebuilt group node has a new
        /// grid, so it is shown as well, as is the top-level node when nothing replaced the old one.
        /// </summary>
        private void ChangeKeepingSelection(MethodInvoker change)
        {
            TreeNode previous = SelectedNode;
            // Mono keeps a node removed with its parent as the selected one, where .NET clears
            // the selection (as a property's field edit does when it re-sorts the properties).
            if (previous != null && previous.TreeView != this)
            {
                SelectSilently(null);
                previous = null;
            }
            string previousPath = null;
            TreeNode previousRoot = null;
            if (previous != null)
            {
                previousPath = previous.FullPath;
                previousRoot = previous;
                while (previousRoot.Parent != null)
                    previousRoot = previousRoot.Parent;
            }

            change();

            if (previous == null)
                return;

            if (previous.TreeView == this)
            {
                SelectSilently(previous);
                return;
            }

            TreeNode replacement;
            if (previous.Tag != null)
                replacement = FindNodeByTag(Nodes, previous.Tag);
            else
                replacement = FindNodeByPath(Nodes, previousPath);

            if (replacement != null && replacement.Tag != null)
            {
                SelectSilently(replacement);
                return;
            }

            if (replacement == null)
            {
                if (previousRoot.TreeView != this)
                    return;
                replacement = previousRoot;
            }

            SelectSilently(replacement);
            ShowNode(replacement);
        }

        /// <summary>
        /// Tags are compared by reference, as DataGridViewTreeNode.NavigateTo does.
        /// </summary>
        private static TreeNode FindNodeByTag(TreeNodeCollection nodes, object tag)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Tag == tag)
                    return node;
                TreeNode found = FindNodeByTag(node.Nodes, tag);
                if (found != null)
                    return found;
            }
            return null;
        }

        private static TreeNode FindNodeByPath(TreeNodeCollection nodes, string path)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.FullPath == path)
                    return node;
                TreeNode found = FindNodeByPath(node.Nodes, path);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Takes the navigation items off the strip, clears the selection and removes every node.
        /// </summary>
        protected void ClearNodes()
        {
            RemoveNavigationToolStripManager();
            // With no node selected, removing the nodes selects none.
            SelectSilently(null);
            Nodes.Clear();
        }

        /// <summary>
        /// Fills a group node with items, builds its children and adds it at the top level.
        /// </summary>
        protected void AddGroupTreeNode<T>(GroupTreeNode<T> node, IEnumerable<T> items) where T : IGroupItem, IInformationObject
        {
            node.Items = items;
            node.RefreshData();
            // The contact and task managers print the rows selected in the node's grid, which
            // they learn as listeners of the grid.
            IDataGridViewListener listener = node.MainWindowManager.ToolStripManager as IDataGridViewListener;
            if (listener != null)
                node.DataGridControl.AddDataGridViewListener(listener);
            Nodes.Add(node);
        }

        #endregion

        #region Items

        /// <summary>
        /// Adds a property, contact, task, comp or document to the group node of its type, if the
        /// tree has one.
        /// </summary>
        public void AddItem(object item)
        {
            ChangeKeepingSelection(delegate
            {
                if (item is Property)
                    AddGroupItem<Property>((Property)item);
                else if (item is Contact)
                    AddGroupItem<Contact>((Contact)item);
                else if (item is Task)
                    AddGroupItem<Task>((Task)item);
                else if (item is Comp)
                    AddGroupItem<Comp>((Comp)item);
                else if (item is Document)
                    AddGroupItem<Document>((Document)item);
            });
        }

        /// <summary>
        /// Removes a property, contact, task or comp from the group node of its type; a string is
        /// an image file, removed from the images node.
        /// </summary>
        public void RemoveItem(object item)
        {
            ChangeKeepingSelection(delegate
            {
                if (item is string)
                {
                    foreach (TreeNode node in Nodes)
                    {
                        if (node is ImageGroupTreeNode)
                            ((ImageGroupTreeNode)node).RemoveItem((string)item);
                    }
                }
                else if (item is Property)
                    RemoveGroupItem<Property>((Property)item);
                else if (item is Contact)
                    RemoveGroupItem<Contact>((Contact)item);
                else if (item is Task)
                    RemoveGroupItem<Task>((Task)item);
                else if (item is Comp)
                    RemoveGroupItem<Comp>((Comp)item);
            });
        }

        /// <summary>
        /// Selects and shows the node whose Tag is the item.
        /// </summary>
        public void NavigateTo(object item)
        {
            fIsNavigating = true;
            if (item is Property)
                NavigateToGroupItem<Property>((Property)item);
            else if (item is Contact)
                NavigateToGroupItem<Contact>((Contact)item);
            else if (item is Task)
                NavigateToGroupItem<Task>((Task)item);
            else if (item is Comp)
                NavigateToGroupItem<Comp>((Comp)item);
            else if (item is Document)
                NavigateToGroupItem<Document>((Document)item);
            fIsNavigating = false;
        }

        /// <summary>
        /// Re-sorts every group node.
        /// </summary>
        public void RefreshData()
        {
            ChangeKeepingSelection(delegate
            {
                RefreshGroup<Property>(null);
                RefreshGroup<Contact>(null);
                RefreshGroup<Task>(null);
                RefreshGroup<Comp>(null);
                RefreshGroup<Document>(null);
            });
        }

        /// <summary>
        /// Re-sorts the group nodes that hold the item owning the changed field.
        /// </summary>
        public void RefreshData(InformationField changedField)
        {
            ChangeKeepingSelection(delegate
            {
                RefreshGroup<Property>(changedField);
                RefreshGroup<Contact>(changedField);
                RefreshGroup<Task>(changedField);
                RefreshGroup<Comp>(changedField);
                RefreshGroup<Document>(changedField);
            });
        }

        private GroupTreeNode<T> GetGroupTreeNode<T>() where T : IGroupItem, IInformationObject
        {
            foreach (TreeNode node in Nodes)
            {
                if (node is GroupTreeNode<T>)
                    return (GroupTreeNode<T>)node;
            }
            return null;
        }

        private void AddGroupItem<T>(T item) where T : IGroupItem, IInformationObject
        {
            GroupTreeNode<T> node = GetGroupTreeNode<T>();
            if (node != null)
                node.AddItem(item);
        }

        private void RemoveGroupItem<T>(T item) where T : IGroupItem, IInformationObject
        {
            GroupTreeNode<T> node = GetGroupTreeNode<T>();
            if (node != null)
                node.RemoveItem(item);
        }

        private void NavigateToGroupItem<T>(T item) where T : IGroupItem, IInformationObject
        {
            GroupTreeNode<T> node = GetGroupTreeNode<T>();
            if (node != null)
                node.NavigateTo(item);
        }

        /// <summary>
        /// Re-sorts the group node of type T; with a field, only if one of its items owns it.
        /// </summary>
        private void RefreshGroup<T>(InformationField changedField) where T : IGroupItem, IInformationObject
        {
            GroupTreeNode<T> node = GetGroupTreeNode<T>();
            if (node == null)
                return;
            if (changedField == null || OwnsField<T>(node, changedField))
                node.RefreshData();
        }

        /// <summary>
        /// The group node's own grid lists all of its items.
        /// </summary>
        private static bool OwnsField<T>(GroupTreeNode<T> node, InformationField field) where T : IGroupItem, IInformationObject
        {
            foreach (T item in node.DataGridControl.Items)
            {
                foreach (InformationGroup group in item.InformationManager.Groups.Values)
                {
                    foreach (InformationField f in group.InformationFields)
                    {
                        if (f == field)
                            return true;
                    }
                }
            }
            return false;
        }

        #endregion
    }
}
