/*
 * Shows a grid of items of type T as a tree node: the node's title is both the tree text and the
 * window title, and the grid is the control the window manager displays. PrepareData loads the
 * grid's data. NavigateTo selects the child that holds an item, and SortChildren reorders children
 * by text with grid nodes first.
 */
using System.Collections.Generic;
using DORVINIX.Controls.Data;
using System.Windows.Forms;
using System;

namespace DORVINIX.Controls.Navigation
{
    public class DataGridViewTreeNode<T> : MainWindowTreeNode
    {
        protected DataGridControl<T> fDataGridControl;

        public DataGridViewTreeNode(string title)
        {
            fDataGridControl = new DataGridControl<T>();

            this.Text = title;

            fMainWindowManager = new MainWindowManager();
            fMainWindowManager.Title = title;
            fMainWindowManager.Control = fDataGridControl;
        }

        internal override void PrepareData()
        {
            fDataGridControl.SetData();
        }

        public DataGridControl<T> DataGridControl
        {
            get { return fDataGridControl; }
        }

        internal void NavigateTo(T item)
        {
            foreach (TreeNode node in this.Nodes)
            {
                // The cast makes this a reference comparison, not Equals.
                if (node.Tag == (object)item)
                {
                    node.TreeView.SelectedNode = node;
                    break;
                }
                // When the item is not a direct child's Tag, the search descends only into a grid
                // child whose items contain it, and stops after the first match.
                if (node is DataGridViewTreeNode<T>)
                {
                    DataGridViewTreeNode<T> dgNode = (DataGridViewTreeNode<T>)node;
                    if (dgNode.DataGridControl.Items.Contains(item))
                    {
                        dgNode.NavigateTo(item);
                        break;
                    }
                }
            }
        }

        internal void SortChildren()
        {
            List<TreeNode> lst = new List<TreeNode>(this.Nodes.Count);
            foreach (TreeNode node in this.Nodes)
                lst.Add(node);
            lst.Sort(new Comparison<TreeNode>(AlphabeticalTreeNodeSort));
            // The list holds the sorted order while the collection is emptied and refilled.
            this.Nodes.Clear();
            foreach (TreeNode node in lst)
                this.Nodes.Add(node);
        }

        /// <summary>
        /// Grid nodes come before other nodes, with each group in text order. For example, grid
        /// nodes "B" and "Z" and a plain node "A" sort as B, Z, A.
        /// </summary>
        private int AlphabeticalTreeNodeSort(TreeNode n1, TreeNode n2)
        {
            if (n1 is DataGridViewTreeNode<T>)
            {
                if (!(n2 is DataGridViewTreeNode<T>))
                    return -1;
                return n1.Text.CompareTo(n2.Text);
            }
            if (n2 is DataGridViewTreeNode<T>)
                return 1;
            return n1.Text.CompareTo(n2.Text);
        }
    }
}
