using System;

namespace DORVINIX.Controls.Navigation
{
    /// <summary>
    /// A navigation node that, when selected, shows its MainWindowManager in the right half of the
    /// main panel. PrepareData runs just before it is shown.
    /// </summary>
    public class MainWindowTreeNode : NavigationTreeNode
    {
        /// <summary>
        /// What the node shows; never null, and the same object as the MainWindowManager property.
        /// </summary>
        protected MainWindowManager fMainWindowManager;

        /// <summary>
        /// Raised by PrepareData, so that a handler can load a shared control with this node's
        /// object just before the node is shown.
        /// </summary>
        public event EventHandler PreparingData;

        /// <summary>
        /// Creates a node with an empty manager, which callers fill in or replace.
        /// </summary>
        public MainWindowTreeNode()
        {
            fMainWindowManager = new MainWindowManager();
        }

        /// <summary>
        /// Gets or sets what the node shows.
        /// </summary>
        public MainWindowManager MainWindowManager
        {
            get { return fMainWindowManager; }
            set { fMainWindowManager = value; }
        }

        /// <summary>
        /// Called by the navigation tree just before the node's manager is shown.
        /// </summary>
        internal virtual void PrepareData()
        {
            if (PreparingData != null)
                PreparingData(this, EventArgs.Empty);
        }

        /// <summary>
        /// Lets go of the node's handlers. The control is not disposed: several nodes may show the
        /// same one (every image node shares one image panel), and its owner cleans it up.
        /// </summary>
        public void Dispose()
        {
            PreparingData = null;
        }
    }
}
