/*
 * Builds the navigation node for contacts, plus one child node for each contact. The group node is
 * titled "Contacts" and gets the nested toolstrip manager, which adds New Contact and Print
 * Contact Sheet buttons. It also tracks the contacts selected in the grid. Every child node made
 * by GetItemNode shares one information toolstrip manager and the program-wide InformationPanel.
 * When a child raises PreparingData, its contact is loaded into both of them, so they show
 * whichever contact was prepared last.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DORVINIX.Core;
using DORVINIX.Tasks;
using DORVINIX.Notes;
using DORVINIX.Controls.Data;
using DORVINIX.Controls;
using DORVINIX.Documents;
using DORVINIX.People;
using DORVINIX.RealEstate;
using DORVINIX.Finance;
using DORVINIX.Properties;

namespace DORVINIX.Controls.Navigation
{
    public class ContactGroupTreeNode : GroupTreeNode<Contact>
    {
        /// <summary>
        /// One instance is shared by every contact node this group creates; PreparingData points it
        /// at the contact being shown.
        /// </summary>
        private InformationToolStripManager fInformationToolStripManager;

        public ContactGroupTreeNode()
            : base("Contacts")
        {
            // fMainWindowManager is inherited; the group view uses the nested manager, while
            // contact nodes use fInformationToolStripManager.
            fMainWindowManager.ToolStripManager = new ContactGroupTreeNodeToolStripManager();
            fInformationToolStripManager = new ContactInformationToolStripManager();
            // Image index 6 is also given to each contact node in GetItemNode, so the group and
            // its items share one icon.
            this.ImageIndex = 6;
            this.SelectedImageIndex = 6;
        }

        #region Overridden Methods

        /// <summary>
        /// No sorters are added, so the list comes back exactly as the caller passed it.
        /// </summary>
        protected override void GetItemSorters(List<ItemSorter> sorters)
        {

        }

        /// <summary>
        /// The sender must be a List&lt;Contact&gt;; anything else throws InvalidCastException. The
        /// sheet is cleared first so it holds only those contacts.
        /// </summary>
        protected override void PrintButtonClicked(object sender, EventArgs e)
        {
            ContactPrintSheet ps = new ContactPrintSheet();
            ps.Objects.Clear();
            ps.Objects.AddRange((List<Contact>)sender);
            ps.Print();
        }

        protected override TreeNode GetItemNode(Contact item)
        {
            MainWindowTreeNode node = new MainWindowTreeNode();
            MainWindowManager manager = new MainWindowManager();
            node.Text = item.Name;
            manager.Title = "Contact: " + item.FirstName + " " + item.LastName;
            manager.ToolStripManager = fInformationToolStripManager;
            // All contact nodes point at the same panel; which contact it shows depends on which
            // node last raised PreparingData.
            manager.Control = Program.ControlManager.InformationPanel;
            node.MainWindowManager = manager;
            
            node.ImageIndex = 6;
            node.SelectedImageIndex = 6;
            node.Tag = item;
            // The contact is read from node.Tag when the event fires, not captured from item.
            // Object is set before ConfigureData so the panel configures for this contact.
            node.PreparingData += delegate
            {
                Program.ControlManager.InformationPanel.Object = (Contact)node.Tag;
                Program.ControlManager.InformationPanel.ConfigureData();
                fInformationToolStripManager.InformationObject = (Contact)node.Tag;
            };

            return node;
        }

        #endregion

        /// <summary>
        /// Shows the group-level buttons and keeps fContacts in step with the grid's selected rows,
        /// which the print button prints.
        /// </summary>
        public class ContactGroupTreeNodeToolStripManager : ToolStripManager, IDataGridViewListener
        {
            /// <summary>
            /// Rebuilt on every selection change; until the first change it is empty, so Print
            /// gives a sheet with no contacts.
            /// </summary>
            private List<Contact> fContacts;
            private ToolStripButton fNewContactButton;
            private ToolStripButton fPrintContactSheetButton;
            private ToolStripSeparator fSeparator;

            public ContactGroupTreeNodeToolStripManager()
            {
                fContacts = new List<Contact>();
                fNewContactButton = new ToolStripButton("New Contact", 
                    Resources.ContactImageTransparent);
                // Lime pixels in the button image are drawn transparent.
                fNewContactButton.ImageTransparentColor = Color.Lime;
                fNewContactButton.Click += delegate
                {
                    Program.UIManager.NewContact();
                };
                fPrintContactSheetButton = new ToolStripButton("Print Contact Sheet", 
                    Resources.PrintIcon);
                fPrintContactSheetButton.ImageTransparentColor = Color.Lime;
                fPrintContactSheetButton.Click += delegate
                {
                    ContactPrintSheet ps = new ContactPrintSheet();
                    ps.Objects.AddRange(fContacts);
                    ps.Print();
                };
                fSeparator = new ToolStripSeparator();
            }

            #region Overridden Methods

            /// <summary>
            /// Adds the separator between the two buttons; Cleanup removes exactly these three
            /// items from the inherited fToolStrip.
            /// </summary>
            public override void Initialize()
            {
                fToolStrip.Items.Add(fNewContactButton);
                fToolStrip.Items.Add(fSeparator);
                fToolStrip.Items.Add(fPrintContactSheetButton);
            }

            public override void Cleanup()
            {
                fToolStrip.Items.Remove(fNewContactButton);
                fToolStrip.Items.Remove(fSeparator);
                fToolStrip.Items.Remove(fPrintContactSheetButton);
            }

            #endregion

            #region IDataGridViewListener Members

            /// <summary>
            /// Only rows whose Tag is a Contact are kept; rows with another or a null Tag are
            /// skipped. The order follows SelectedRows.
            /// </summary>
            public void OnDataGridViewSelectionChanged(DataGridView dgv)
            {
                fContacts.Clear();

                foreach (DataGridViewRow r in dgv.SelectedRows)
                {
                    if (r.Tag is Contact)
                        fContacts.Add((Contact)r.Tag);
                }
            }

            #endregion
        }
    }
}
