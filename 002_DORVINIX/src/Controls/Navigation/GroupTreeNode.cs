using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using DORVINIX.Core;
using DORVINIX.Controls.Data;
using DORVINIX.Controls;
using DORVINIX;

namespace DORVINIX.Controls.Navigation
{
    /// <summary>
    /// GroupTreeNode is a specialization of <see cref="DataGridViewTreeNode<typeparamref name="T"/>>"/> used to
    /// organize and display information in a logically separated manner.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class GroupTreeNode<T> : DataGridViewTreeNode<T> where T : IGroupItem, IInformationObject
    {
        #region GroupTreeNodeToolStripManager
        /// <summary>
        /// Facilitates the functionality of the GroupTreeNodes by containing and allowing data search/sorting.
        /// </summary>
        public class GroupTreeNodeToolStripManager : ToolStripManager
        {
            private ToolStripDropDownButton fSortButton;

            /// <summary>
            /// Initializes a new GroupTreeNodeToolStripManager given the ToolStripMenuItem "sortItem" containing
            /// items used to sort the items in data being containing.
            /// </summary>
            /// <param name="sortItem"></param>
            public GroupTreeNodeToolStripManager(ToolStripMenuItem sortItem)
            {
                // create and format the sort button
                fSortButton = new ToolStripDropDownButton("Sort By", Properties.Resources.Sort16Transparent);
                // Lime pixels in the sort icon are drawn as transparent, so the bitmap is expected
                // to use lime as its background.
                fSortButton.ImageTransparentColor = Color.Lime;
                fSortButton.ToolTipText = "Sort By";

                // remove the items from the sortItem menu and add them to our sort button; Mono
                // leaves an item in its old menu when another adds it, so it is removed first
                while (sortItem.DropDownItems.Count > 0)
                {
                    ToolStripItem item = sortItem.DropDownItems[0];
                    sortItem.DropDownItems.RemoveAt(0);
                    fSortButton.DropDownItems.Add(item);
                }
            }

            /// <summary>
            /// Adds the sort button to the appropriate ToolStrip.
            /// </summary>
            public override void Initialize()
            {
                fToolStrip.Items.Add(fSortButton);
            }

            /// <summary>
            /// Removes the sort button from the appropriate ToolStrip.
            /// </summary>
            public override void Cleanup()
            {
                fToolStrip.Items.Remove(fSortButton);
            }
        }
        #endregion

        /// <summary>An <see cref="System.Collections.Generic.IEnumerable<typeparamref name="T"/>>"/> containing the Items</summary>
        protected IEnumerable<T> fItems;
        /// <summary>The currently active ItemSorter</summary>
        private ItemSorter fItemSorter;
        /// <summary>The <see cref="GroupMainWindowToolStripManager<typeparamref name="T"/>>"/> containing the logic for searching Items</summary>
        protected GroupMainWindowToolStripManager<T> fSubGroupToolStripManager;
        /// <summary>The current item being sorted by.  This is highlighted in the SortBy menu.</summary>
        protected ToolStripMenuItem fCurrentSortItem;
        /// <summary>The <see cref="ToolStripMenuItem"/> containing sorting and other options.</summary>
        protected ToolStripMenuItem fSortMenuItem;
        /// <summary>The name of the Items being displayed.</summary>
        protected string fItemTypeName;
        /// <summary>The image index used for child nodes.</summary>
        protected int fChildImageIndex;

        /// <summary>
        /// Prints the Items
        /// </summary>
        /// <param name="sender">The object that sent the message.  This is an <see cref="System.Collections.Generic.IEnumerable<typeparamref name="T"/>>"./></param>
        /// <param name="e">Contains EventHandler data.</param>
        protected abstract void PrintButtonClicked(object sender, EventArgs e);
        
        /// <summary>
        /// Gets the ItemSorter(s) for sorting the Items.
        /// </summary>
        /// <param name="sorters">An empty <see cref="System.Collections.Generic.List<typeparamref name="ItemSorter"/>>">list</see>.</param>
        protected abstract void GetItemSorters(List<ItemSorter> sorters);

        /// <summary>
        /// Gets a <see cref="TreeNode"/> associated with the given Item.
        /// </summary>
        /// <param name="item">The item used to create the node.</param>
        /// <returns>A new TreeNode associate with the given item.</returns>
        protected abstract TreeNode GetItemNode(T item);

        /// <summary>
        /// Creates a new GroupTreeNode given the name of the items to be held.
        /// </summary>
        /// <param name="itemTypeName">The name of the items that are going to be contained.  For Notes, 'itemTypeName'
        /// would be "Notes".</param>
        public GroupTreeNode(string itemTypeName)
            :base("All " + itemTypeName)
        {
            // create the title and set the item type name
            this.Text = itemTypeName;
            fItemTypeName = itemTypeName;

            // initialize the ToolStripManagers
            fMainWindowManager.ToolStripManager = new ToolStripManager();
            // This single manager is shared by every group node built in CreateGroupNode, and each
            // node hands it its own items when it is selected.
            fSubGroupToolStripManager = new GroupMainWindowToolStripManager<T>(itemTypeName);
            // hook the print button for the fSubGroupToolStrip/Manager
            fSubGroupToolStripManager.PrintButtonClicked += PrintButtonClicked;

            // Every group node and the Unspecified node use image 1, and TaskGroupTreeNode keeps
            // that value.
            fChildImageIndex = 1;

            // create the items to store the types of objects we are storing
            fItems = new List<T>();

            // create and initialize the sortMenuItem
            fSortMenuItem = new ToolStripMenuItem("Sort By");
            List<ItemSorter> itemSorters = new List<ItemSorter>();
            // every item has sorting by group, so add it
            itemSorters.Add(new ItemSorter("Group", SortByGroup));
            // add to the list, any additional sorters
            GetItemSorters(itemSorters);


            bool first = true;
            foreach (ItemSorter itemSorter in itemSorters)
            {
                ToolStripMenuItem currentItem = new ToolStripMenuItem(itemSorter.Name);
                currentItem.Tag = itemSorter;
                currentItem.CheckOnClick = true;
                // when the item is clicked, remove the Checked state from fPreviousSortItem and select the current item.  Then sort
                currentItem.Click += (b, c) =>
                {
                    // CheckOnClick has just toggled the clicked item. Unchecking the old item and
                    // rechecking this one keeps exactly one item checked, even when the user
                    // clicks the item that is already current.
                    fCurrentSortItem.CheckState = CheckState.Unchecked;
                    currentItem.CheckState = CheckState.Checked;
                    // Clicking the sorter that is already active only restores its check mark and
                    // does not rebuild the tree.
                    if (!object.ReferenceEquals(fCurrentSortItem, currentItem))
                    {
                        // change the current sort item
                        fCurrentSortItem = currentItem;
                        // configure the sorter
                        fItemSorter = (ItemSorter)currentItem.Tag;

                        fItemSorter.SortDelegate();
                    }
                };

                // ready the first current item
                if (first)
                {
                    fCurrentSortItem = currentItem;
                    fItemSorter = (ItemSorter)currentItem.Tag;
                    currentItem.CheckState = CheckState.Checked;
                    first = false;
                }

                fSortMenuItem.DropDownItems.Add(currentItem);
            }

            // The sort items are moved out of fSortMenuItem into the navigation sort button, which
            // leaves fSortMenuItem empty afterwards.
            fNavigationToolStripManager = new GroupTreeNodeToolStripManager(fSortMenuItem);
        }

        /// <summary>
        /// This method is called whenever a new DataGridViewTreeNode is created to hold specified items.  Overriding this method
        /// gives you access to the new DataGridViewTreeNode.
        /// </summary>
        /// <param name="dgvtn">The new DataGridViewTreeNode.</param>
        protected virtual void OnDataGridNodeAdded(DataGridViewTreeNode<T> dgvtn)
        {
        }

        public void Cleanup()
        {
            // This gives a fresh empty list rather than clearing the old one, so any earlier
            // reference to the list keeps its contents.
            fItems = new List<T>();
            fDataGridControl.Items.Clear();
            fDataGridControl.SetData();
            Nodes.Clear();
        }

        public override void OnSelected()
        {
            base.OnSelected();
            fDataGridControl.ColumnManager.DataGridViewTreeNode = this;
        }

        #region Data Search Methods and Members
        /// <summary>
        /// Add the given item to the items
        /// </summary>
        /// <param name="item">The item to be added.</param>
        public void AddItem(T item)
        {
            // The item is added to a copy that then replaces the list, so the enumerable assigned
            // through Items is never modified in place.
            List<T> newList = new List<T>(fItems);
            newList.Add(item);
            this.fItems = newList;

            this.fDataGridControl.Items.Add(item);
            this.fDataGridControl.SetData();
            
            // The group tree is rebuilt with whichever sorter is active, so the new item appears
            // under its groups.
            RefreshData();
        }

        /// <summary>
        /// Remove the given item from the items.
        /// </summary>
        /// <param name="item">The item to be removed.</param>
        public void RemoveItem(T item)
        {
            List<T> newList = new List<T>(fItems);
            // List.Remove takes out only the first equal entry, and does nothing if the item is
            // not present.
            newList.Remove(item);
            this.fItems = newList;

            this.fDataGridControl.Items.Remove(item);
            this.fDataGridControl.SetData();

            RefreshData();
        }

        /// <summary>
        /// Re-sorts the displayed items
        /// </summary>
        public void RefreshData()
        {
            this.fItemSorter.SortDelegate();
        }

        /// <summary>
        /// Sets the field Items with <see cref="IEnumerable<typeparamref name="T"></typeparamref>>"/>
        /// </summary>
        public IEnumerable<T> Items { set { fItems = value; fDataGridControl.Items.Clear(); fDataGridControl.Items.AddRange(fItems); } }

        /// <summary>
        /// This sorter sorts the data contained in this node by Group.  
        /// </summary>
        public void SortByGroup()
        {
            // find the longest Group in the Data
            int maxGroupDepth = 0;
            // This collects the distinct path of every level of every group, from root to leaf, so
            // that each group level gets exactly one node below.
            List<string> pathsFromRoots = new List<string>();
            foreach (T item in fItems)
            {
                foreach (Group g in item.GroupManager.Groups)
                {
                    Group currentGroup = g;
                    if (g.LeafDepth > maxGroupDepth)
                        maxGroupDepth = g.LeafDepth;

                    // The walk starts at each group's root and follows Child down to the leaf, so
                    // every intermediate level is recorded along with the leaf.
                    do
                    {
                        
                        if (!pathsFromRoots.Contains(currentGroup.PathFromRoot))
                            pathsFromRoots.Add(currentGroup.PathFromRoot);
                        currentGroup = currentGroup.Child;
                    }
                    while (currentGroup != null);
                }
            }

            Dictionary<string, DataGridViewTreeNode<T>> nodeMap = new Dictionary<string, DataGridViewTreeNode<T>>();

            // create the node structure
            foreach (string pathFromRoot in pathsFromRoots)
            {
                DataGridViewTreeNode<T> currentNode = CreateGroupNode(fItemTypeName + " - [ " + pathFromRoot + " Group ]");
                Group g = new Group(pathFromRoot);
                while (g.HasChild)
                    g = g.Child;
                
                if (g.HasParent)
                    currentNode.Text = g.PathToLeaf.Substring(g.Parent.PathFromRoot.Length + 1);
                else
                    currentNode.Text = pathFromRoot;
                // Keys are PathFromRoot values, and the lookups below use PathToLeaf, so the two
                // must give the same string for the same group.
                nodeMap.Add(pathFromRoot, currentNode);
            }

            // This node is not created through CreateGroupNode, so it gets neither the shared
            // sub-group tool strip nor its Selected handler.
            DataGridViewTreeNode<T> unspecifiedNode = new DataGridViewTreeNode<T>(fItemTypeName + " - [ Unspecified Group ]");
            unspecifiedNode.Text = "Unspecified";
            unspecifiedNode.ImageIndex = fChildImageIndex;
            unspecifiedNode.SelectedImageIndex = fChildImageIndex;


            // maxGroupDepth now holds the deepest depth encountered.  iterate from there.
            for (int currentDepth = maxGroupDepth; currentDepth >= 0; currentDepth--)
            {
                // iterate over the items
                foreach (T item in fItems)
                {
                    if (item.GroupManager.Groups.Count > 0)
                    {
                        // add the item to the subnodes
                        foreach (Group itemGroup in item.GroupManager.Groups)
                        {
                            // An item's grid rows go to its leaf node on every pass at or below
                            // its depth, and the Contains check keeps each item listed only once
                            // there.
                            if (itemGroup.LeafDepth <= currentDepth)
                            {
                                if (!nodeMap[itemGroup.PathToLeaf].DataGridControl.Items.Contains(item))
                                    nodeMap[itemGroup.PathToLeaf].DataGridControl.Items.Add(item);
                                // A tree child is added only on the pass that equals the item's
                                // leaf depth, so each item appears once per group in the tree.
                                if (itemGroup.LeafDepth == currentDepth)
                                    nodeMap[itemGroup.PathToLeaf].Nodes.Add(GetItemNode(item));

                            }
                        }
                    }
                    else
                    {
                        // Each ungrouped item is met on every depth pass, so Contains stops it
                        // from being added more than once.
                        if (!unspecifiedNode.DataGridControl.Items.Contains(item))
                        {
                            unspecifiedNode.Nodes.Add(GetItemNode(item));
                            unspecifiedNode.DataGridControl.Items.Add(item);
                        }
                    }
                }

                List<string> nodesToRemove = new List<string>();
                foreach (string groupPath in nodeMap.Keys)
                {
                    DataGridViewTreeNode<T> currentNode = nodeMap[groupPath];
                    Group g = new Group(groupPath);
                    // Depth 0 nodes have no parent and stay in nodeMap; after the loop they are
                    // the only nodes left there.
                    if (g.LeafDepth == currentDepth && currentDepth != 0)
                    {
                        // The parent key is the child's path with the child's text and one
                        // separator removed. This depends on the node text being exactly the last
                        // path segment, as set above.
                        DataGridViewTreeNode<T> parentNode = nodeMap[groupPath.Substring(0, groupPath.Length - currentNode.Text.Length - 1)];
                        parentNode.Nodes.Add(currentNode);
                        // The parent's grid takes on every row of its child, so selecting a group
                        // lists the items of all its subgroups as well, each item once.
                        foreach (T item in currentNode.DataGridControl.Items)
                            if (!parentNode.DataGridControl.Items.Contains(item))
                                parentNode.DataGridControl.Items.Add(item);
                        nodesToRemove.Add(groupPath);
                    }
                }
                foreach (string path in nodesToRemove)
                {
                    nodeMap[path].SortChildren();
                    // The node is removed only after the loop over Keys has finished, because a
                    // Dictionary cannot be modified while it is being enumerated.
                    nodeMap.Remove(path);
                }
            }

            unspecifiedNode.SortChildren();

            this.Nodes.Clear();
            foreach (DataGridViewTreeNode<T> dn in nodeMap.Values)
            {
                dn.SortChildren();
                this.Nodes.Add(dn);
            }

            List<TreeNode> sortedList = new List<TreeNode>(this.Nodes.Count);

            foreach (TreeNode dn in this.Nodes)
                sortedList.Add(dn);
            Nodes.Clear();
            // Root groups are sorted by their text. Unspecified is added after this sort, so it
            // always comes last, and only when it has any items.
            sortedList.Sort(AlphabeticalTreeNodeSort);
            foreach (TreeNode dn in sortedList)
                this.Nodes.Add(dn);

            if (unspecifiedNode.Nodes.Count > 0)
                this.Nodes.Add(unspecifiedNode);
        }

        private int AlphabeticalTreeNodeSort(TreeNode n1, TreeNode n2)
        {
            // string.CompareTo uses the current culture, so the order can differ between locales.
            return n1.Text.CompareTo(n2.Text);
        }

        /// <summary>
        /// Every node made here shares fSubGroupToolStripManager, and on selection it passes that
        /// manager the node's current grid items.
        /// </summary>
        protected virtual DataGridViewTreeNode<T> CreateGroupNode(string title)
        {
            // create the node and set the image
            DataGridViewTreeNode<T> node = new DataGridViewTreeNode<T>(title);
            node.ImageIndex = fChildImageIndex;
            node.SelectedImageIndex = fChildImageIndex;

            // attach the fSubGroupToolStripManager to the node
            node.MainWindowManager.ToolStripManager = fSubGroupToolStripManager;
            // when the node is selected, pass its items to the fSubGroupToolStripManager
            node.Selected += (b, c) => { fSubGroupToolStripManager.SetData(node.DataGridControl.Items); };
            return node;
        }

        /// <summary>
        /// This builds one node per group level, keyed by PathFromRoot in dic. A parent must
        /// already be in dic before its child is reached, which holds when the walk starts at the
        /// root group.
        /// </summary>
        private TreeNode SortBy(Dictionary<string, DataGridViewTreeNode<T>> dic, Group g, string sortType, string plural, SearchPredicate<T> sp)
        {
            // if the dictionary contains the current location, use the node in the tree, otherwise create a new one
            DataGridViewTreeNode<T> node;
            // Items are matched against the full leaf path, not against this level's path.
            var items = FindItems(sp, g.PathToLeaf);
            bool extant = false;
            if (!dic.ContainsKey(g.PathFromRoot))
            {
                // create a node and set its attributes
                node = new DataGridViewTreeNode<T>(fItemTypeName + " - [ " + g.PathFromRoot + " " + sortType + " ]");
                node.ImageIndex = fChildImageIndex;
                node.SelectedImageIndex = fChildImageIndex;

                node.DataGridControl.Items.Clear();
                node.DataGridControl.Items.AddRange(items);
                node.DataGridControl.SetData();
                node.Text = g.Name;
                dic.Add(g.PathFromRoot, node);

               
            }
            else
            {
                // A node that already exists keeps its earlier items and grid, so its item nodes
                // are not added a second time.
                extant = true;
                node = dic[g.PathFromRoot];
            }

            // now connect the new node to its parent
            if (g.HasParent)
            {
                bool found = false;
                var parentNodes = dic[g.Parent.PathFromRoot].Nodes;
                foreach (TreeNode dn in parentNodes)
                {
                    // A child is attached only if the parent has no group node with the same text
                    // yet, which stops repeated calls from duplicating branches.
                    if (dn is DataGridViewTreeNode<T> && dn.Text == node.Text)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    dic[g.Parent.PathFromRoot].Nodes.Add(node);
                    this.OnDataGridNodeAdded(node);
                }
            }

            // if the node has child, we connect them now
            if (g.HasChild)
            {
                // The recursion returns the child node, and attaches it to this node unless a node
                // of its text is there already; it is added here only when it is attached nowhere.
                DataGridViewTreeNode<T> childNode = (DataGridViewTreeNode<T>)SortBy(dic, g.Child, sortType, plural, sp);
                if (childNode.Parent == null)
                {
                    node.Nodes.Add(childNode);
                    this.OnDataGridNodeAdded(childNode);
                }

            }

            if (!extant)
            {
                // finally, add the items to the node
                foreach (T currentItem in items)
                {
                    node.Nodes.Add(GetItemNode(currentItem));
                }
            }
            return node;
        }

        /// <summary>
        /// Builds one flat top-level node per name in groupNames. If nodeSorter is null, the nodes
        /// stay in the order the names were given.
        /// </summary>
        protected void SortBy(string sortType, string plural, IList<string> groupNames, SearchPredicate<T> searchPredicate, Comparison<TreeNode> nodeSorter)
        {
            // first, clear the data grid nodes
            Nodes.Clear();

            // and for each name...
            List<TreeNode> nodes = new List<TreeNode>();
            foreach (string name in groupNames)
            {
                // create the node
                DataGridViewTreeNode<T> node = new DataGridViewTreeNode<T>(fItemTypeName + " - [ " + name + " " + sortType + " ]");
                node.Text = name;
                node.ImageIndex = fChildImageIndex;
                node.SelectedImageIndex = fChildImageIndex;

                // find the items who fit this group
                var items = FindItems(searchPredicate, name);
                // if we have results, add the items to the node
                node.DataGridControl.Items.AddRange(FindItems(searchPredicate, name));
                foreach (T currentItem in items)
                {
                    node.Nodes.Add(GetItemNode(currentItem));
                }

                //and add the node to the tree
                nodes.Add(node);
            }

            // finally, sort the nodes.
            if (nodeSorter != null)
                nodes.Sort(nodeSorter);
            foreach (TreeNode n in nodes)
                this.Nodes.Add(n);
        }

        private List<T> FindItems(SearchPredicate<T> predicate, string data)
        {
            return FindItems(fItems, predicate, data);
        }

        private List<T> FindItems(IEnumerable<T> set, SearchPredicate<T> predicate, string data)
        {
            List<T> matches = new List<T>();

            // iterate through the items collecting those that satisfy the predicate
            foreach (T currentItem in set)
            {
                // The predicate gets each item together with the group string, and it decides
                // membership on its own.
                if (predicate(currentItem, data))
                    matches.Add(currentItem);
            }
            return matches;
        }

        /// <summary>
        /// Compares two nodes in an alphabetical setting based on their text, using the 
        /// <see cref="String<typeparamref name="Node.Text"/>>"></see>.
        /// </summary>
        /// <param name="tn1">The first node.</param>
        /// <param name="tn2">The second node.</param>
        /// <returns>-1 if tn1 comes before tn2, 1 if tn2 comes before tn1, or 0 if they are equal.</returns>
        protected int NodeTextAlphabeticalSorter(TreeNode tn1, TreeNode tn2)
        {
            // Uses a culture-sensitive comparison. Null texts sort before non-null texts.
            return string.Compare(tn1.Text, tn2.Text);
        }

        /// <summary>
        /// Returns true if the item's <see cref="Group"/> LocationString is equal to the specified group.  Handles
        /// Unspecified Locations properly.
        /// </summary>
        /// <param name="item">The item being tested for membership to group.</param>
        /// <param name="group">The Group being tested for.</param>
        /// <returns>True if item belongs to group exclusively; false otherwise.</returns>
        public bool IsItemGroupMemberExact(T item, string group)
        {
            // "Unspecified" is reserved: it matches only items with no groups at all, and never a
            // group that happens to have that name.
            if (group == "Unspecified")
                return (item.GroupManager.Groups.Count == 0);
            foreach (Group itemGroup in item.GroupManager.Groups)
            {
                // Only an exact, case-sensitive match on the full leaf path counts. An ancestor
                // path does not match.
                if (itemGroup.PathToLeaf.Equals(group))
                    return true;
            }
            return false;
        }
        #endregion
    }
}
