using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DORVINIX.Documents;

namespace DORVINIX.Controls.Navigation
{
    /// <summary>
    /// The profile's documents, arranged by group. Each document node shows the document in the
    /// shared information panel.
    /// </summary>
    public class DocumentGroupTreeNode : GroupTreeNode<Document>
    {
        public DocumentGroupTreeNode()
            : base("Documents")
        {
            // Nothing prints documents.
            fSubGroupToolStripManager.ShowPrintButton = false;

            // Image 10 is the document icon.
            this.ImageIndex = 10;
            this.SelectedImageIndex = 10;
        }

        /// <summary>
        /// No sorters are added, so documents sort by group only.
        /// </summary>
        protected override void GetItemSorters(List<ItemSorter> sorters)
        {
        }

        protected override void PrintButtonClicked(object sender, EventArgs e)
        {
        }

        protected override TreeNode GetItemNode(Document item)
        {
            MainWindowTreeNode node = new MainWindowTreeNode();
            MainWindowManager manager = new MainWindowManager();
            node.Text = item.Name;
            manager.Title = item.GetTypeString() + ": " + item.Name;
            manager.ToolStripManager = new ToolStripManager();
            manager.Control = Program.ControlManager.InformationPanel;
            node.MainWindowManager = manager;

            // Images 8 and 9 are the Word and Excel icons, 10 any other document.
            node.ImageIndex = 10;
            if (item.GetTypeString() == "Word Document")
                node.ImageIndex = 8;
            else if (item.GetTypeString() == "Excel Spreadsheet")
                node.ImageIndex = 9;
            node.SelectedImageIndex = node.ImageIndex;
            node.Tag = item;
            // The one information panel serves every document, so it is loaded with this node's
            // document only when the node is shown.
            node.PreparingData += delegate(object sender, EventArgs e)
            {
                Program.ControlManager.InformationPanel.Object = (Document)node.Tag;
                Program.ControlManager.InformationPanel.ConfigureData();
            };

            return node;
        }
    }
}
