using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DORVINIX.Controls.Navigation
{
    /// <summary>
    /// Tool strip of the group nodes of a GroupTreeNode: a "Print" button that prints the items of
    /// the group node selected last. One instance serves every group node, and each node hands it
    /// its items through SetData when it is selected.
    /// </summary>
    public class GroupMainWindowToolStripManager<T> : ToolStripManager
    {
        /// <summary>
        /// Raised by the Print button; the sender is the List&lt;T&gt; last given to SetData.
        /// </summary>
        public event EventHandler PrintButtonClicked;

        private List<T> fItems;
        private ToolStripButton fPrintButton;
        private bool fShowPrintButton;

        /// <summary>
        /// Creates the manager for items named itemTypeName, e.g. "Contacts".
        /// </summary>
        public GroupMainWindowToolStripManager(string itemTypeName)
        {
            fItems = new List<T>();
            fShowPrintButton = true;

            fPrintButton = new ToolStripButton("Print", DORVINIX.Properties.Resources.PrintIcon);
            fPrintButton.ImageTransparentColor = System.Drawing.Color.Lime;
            fPrintButton.ToolTipText = "Print " + itemTypeName;
            fPrintButton.Click += delegate(object sender, EventArgs e)
            {
                if (PrintButtonClicked != null)
                    PrintButtonClicked(fItems, EventArgs.Empty);
            };
        }

        /// <summary>
        /// Sets the items the Print button prints.
        /// </summary>
        public void SetData(List<T> items)
        {
            fItems = items;
        }

        /// <summary>
        /// Sets whether the Print button is put on the strip; it applies from the next Initialize.
        /// </summary>
        public bool ShowPrintButton
        {
            set { fShowPrintButton = value; }
        }

        public override void Initialize()
        {
            if (fShowPrintButton)
                fToolStrip.Items.Add(fPrintButton);
        }

        public override void Cleanup()
        {
            fToolStrip.Items.Remove(fPrintButton);
        }
    }
}
