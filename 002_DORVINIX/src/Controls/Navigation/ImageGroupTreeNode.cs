/*
 * A navigation tree node for a group of image files. The group itself shows a thumbnails panel,
 * and each file gets a child node that shows one image panel shared by all the children. The node
 * and its private tool strip manager hold the same list instance. When the "Load Image" button
 * appends files, it raises ImagesOpened, and the node adds child nodes only for list entries past
 * its current node count. ImageFiles must be set before the button is clicked, because both click
 * handlers read the list. Cleanup disposes the child nodes and both panels. RemoveItem drops one
 * file from the list, the tree and the thumbnails.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using DORVINIX.Properties;
using DORVINIX.UI;

namespace DORVINIX.Controls.Navigation
{
    /// <summary>
    /// An ImageGroupTreeNode groups the tree nodes of a list of image files.
    /// </summary>
    public class ImageGroupTreeNode : MainWindowTreeNode
    {
        /// <summary>
        /// Child nodes match this list by position: node i belongs to entry i. The ImagesOpened
        /// handler depends on that.
        /// </summary>
        private List<String> fImageFiles;
        /// <summary>
        /// The thumbnails panel is the group node's own control.
        /// </summary>
        private ThumbnailsPanel fThumbnailsPanel;
        /// <summary>
        /// One image panel is reused by every child node and is pointed at a file only when that
        /// child prepares its data.
        /// </summary>
        private ImagePanel fImagePanel;
        public ImageGroupTreeNode()
        {
            // Initialize ImageGroupTreeNode
            this.Text = "Images";
            this.ImageIndex = 17;
            this.SelectedImageIndex = 17;

            fThumbnailsPanel = new ThumbnailsPanel();
            fImagePanel = new ImagePanel(800);

            // Initialize MainWindowTreeNode
            this.MainWindowManager.Title = "Images";
            // The tool strip manager must be set before the cast below, which depends on it being
            // an ImageGroupToolStripManager.
            this.MainWindowManager.ToolStripManager = new ImageGroupToolStripManager();
            this.MainWindowManager.Control = fThumbnailsPanel;

            ImageGroupToolStripManager man = (ImageGroupToolStripManager)fMainWindowManager.ToolStripManager;

            // Refresh Thumbnails Panel and add nodes when images are opened
            man.ImagesOpened += delegate
            {
                ((ThumbnailsPanel)fMainWindowManager.Control).ImageFiles = fImageFiles;
                // Nodes for existing entries are kept, and only entries the button appended get
                // new nodes. Example: with 3 nodes and a list grown to 5 entries, nodes are added
                // for entries 3 and 4.
                for (int i = Nodes.Count; i < fImageFiles.Count; i++)
                {
                    Nodes.Add(GetItemNode(fImageFiles[i]));
                }
            };
        }
        public List<String> ImageFiles
        {
            // Set the image files array
            set
            {

                // The list is stored before the tool strip manager gets it, so both refer to the
                // same instance.
                fImageFiles = value;
                
                // Update the images panel, then add the image nodes
                ((ThumbnailsPanel)fMainWindowManager.Control).ImageFiles = value;
                ((ImageGroupToolStripManager)fMainWindowManager.ToolStripManager).ImageFiles = fImageFiles;

                // Adds one child node per file, after any nodes already present.
                foreach (String s in value)
                {
                    Nodes.Add(GetItemNode(s));
                }
            }
        }
        /// <summary>
        /// Builds a child node that shows one image file in the shared image panel when selected.
        /// </summary>
        private TreeNode GetItemNode(String imageFile)
        {
            // Create and setup a new MWTN (we're given a file, after all)
            MainWindowTreeNode node = new MainWindowTreeNode();
            MainWindowManager man = new MainWindowManager();
            // The label is the text after the last backslash: "C:\pics\a.jpg" gives "a.jpg". With
            // no backslash, LastIndexOf returns -1, so the whole path is used.
            node.Text = imageFile.Substring(imageFile.LastIndexOf("\\") + 1);
            man.Title = imageFile;
            // Each child gets its own manager with a plain tool strip manager, but all of them
            // share the group's image panel.
            man.ToolStripManager = new ToolStripManager();
            man.Control = fImagePanel;
            node.MainWindowManager = man;
            node.ImageIndex = 17;
            node.SelectedImageIndex = 17;
            // The full path in Tag is what PreparingData loads and what RemoveItem matches
            // against.
            node.Tag = imageFile;

            // Load the image when the node prepares its data
            node.PreparingData += delegate
            {
                // The control is the shared image panel; it is given the image file
                // only when the node is shown
                ((ImagePanel)node.MainWindowManager.Control).ImageFile = (String)node.Tag;
                // Makes the image path the UI manager's active object, so edit commands act on
                // that image.
                Program.UIManager.ActiveObject = new UIImageString((String)node.Tag);
            };
            return node;
        }
        /// <summary>
        /// Disposes each child that is a MainWindowTreeNode, empties the tree, then cleans up both
        /// panels. The file list itself is left as it is.
        /// </summary>
        internal void Cleanup()
        {
            foreach (TreeNode tn in Nodes)
                if (tn is MainWindowTreeNode)
                    ((MainWindowTreeNode)tn).Dispose();

            // Clearing happens after the loop so the collection is not changed while it is being
            // enumerated.
            Nodes.Clear();

            fThumbnailsPanel.Cleanup();
            fImagePanel.Cleanup();
        }
        /// <summary>
        /// Removes a file from the shared list, removes the first child node whose Tag holds that
        /// path, and refreshes the thumbnails.
        /// </summary>
        internal void RemoveItem(String file)
        {
            this.fImageFiles.Remove(file);
            TreeNode node = null;
            foreach (TreeNode n in Nodes)
            {
                // The cast to String makes == compare the text of the paths, not object
                // references.
                if ((String)n.Tag == file)
                {
                    node = n;
                    break;
                }
            }
            this.Nodes.Remove(node);
            // The thumbnails panel is given the list again so that it reflects the removal.
            this.fThumbnailsPanel.ImageFiles = this.fImageFiles;
        }
        private class ImageGroupToolStripManager : ToolStripManager
        {
            /// <summary>
            /// This list is set by the group node and is null until then. The button handler
            /// appends to it directly.
            /// </summary>
            private List<String> fImageFiles;
            private ToolStripButton fOpenImageButton;

            /// <summary>
            /// Raised when images are selected for the group
            /// </summary>
            public event EventHandler ImagesOpened;
            public ImageGroupToolStripManager()
            {

                // Open Image Button                
                fOpenImageButton = new ToolStripButton("Load Image", DORVINIX.Properties.Resources.Image16Transparent);
                fOpenImageButton.ImageTransparentColor = System.Drawing.Color.Lime;
                fOpenImageButton.Click += delegate
                {
                    // Open image dialog
                    OpenFileDialog d = new OpenFileDialog();
                    d.CheckFileExists = true;
                    d.Multiselect = true;
                    d.Title = "Load Image";
                    // The filter has the form "description|patterns", with the patterns separated
                    // by semicolons.
                    d.Filter = "Image Files (*.bmp;*.jpg;*.gif;*.png)|*.bmp;*.jpg;*.gif;*.png";

                    DialogResult r = d.ShowDialog();
                    if (r == DialogResult.OK)
                    {
                        // Load Image Path
                        int found = 0;
                        foreach (String filename in d.FileNames)
                        {
                            if (!fImageFiles.Contains(filename))
                            {
                                fImageFiles.Add(filename);
                                found++;
                            }
                        }
                        if (found > 0 && ImagesOpened != null)
                        {
                            // The list is passed as the sender, but the group node's handler reads
                            // its own field, which is the same instance.
                            ImagesOpened(fImageFiles, EventArgs.Empty);
                        }
                    }
                    // A new dialog is created on each click and disposed after it closes.
                    d.Dispose();
                };
            }
            public List<String> ImageFiles
            {
                set
                {
                    fImageFiles = value;
                }
            }
            public override void Initialize()
            {

                // Initialize and Cleanup add and remove the same button on the base tool strip, so
                // they must be called in pairs.
                fToolStrip.Items.Add(fOpenImageButton);
            }
            public override void Cleanup()
            {

                fToolStrip.Items.Remove(fOpenImageButton);
            }
        }
    }
}
