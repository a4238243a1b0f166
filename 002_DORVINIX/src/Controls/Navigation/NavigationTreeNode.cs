/*
 * Adds a Selected event to tree nodes, raised whenever OnSelected is called. Also adds a node
 * subclass that creates its own ToolStripManager when it is constructed.
 */
using System;
using System.Windows.Forms;
using DORVINIX.UI;

namespace DORVINIX.Controls.Navigation
{
    public class SelectableTreeNode : TreeNode
    {
        public event EventHandler Selected;

        public virtual void OnSelected()
        {
            if (Selected != null)
                Selected(this, EventArgs.Empty);
        }
    }

    public class NavigationTreeNode : SelectableTreeNode
    {
        #region Fields

        protected ToolStripManager fNavigationToolStripManager;

        #endregion

        #region Constructor

        public NavigationTreeNode()
        {
            fNavigationToolStripManager = new ToolStripManager();
        }

        #endregion

        #region Properties

        public ToolStripManager NavigationToolStripManager
        {
            get { return fNavigationToolStripManager; }
        }

        #endregion
    }
}
