/*
 * Builds one "New" drop-down button whose five menu items create a property, contact, task, Word
 * document or Excel spreadsheet through Program.UIManager. The constructor creates the button and
 * its items once; Initialize adds that button to fToolStrip and Cleanup removes the same instance,
 * so the two calls are meant to be paired.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using DORVINIX.Properties;

namespace DORVINIX.Controls.Navigation {
	/// <summary>
	/// Manages the state of a <see cref="ToolStrip"/> for use with the <see cref="ProfileNavigationTree"/>.
	/// </summary>
	public class ProfileNavigationToolStripManager : ToolStripManager {
		/// <summary>
		/// Contains the 'New...' button
		/// </summary>
		private ToolStripDropDownButton fNewItemButton;
		private ToolStripMenuItem fNewPropertyItem;
		private ToolStripMenuItem fNewContactItem;
		private ToolStripMenuItem fNewTaskItem;
		private ToolStripMenuItem fNewWordDocumentItem;
		private ToolStripMenuItem fNewExcelDocumentItem;

		/// <summary>
		/// Initializes a new instance of the <see cref="ProfileNavigationToolStripManager"/> class.
		/// </summary>
		public ProfileNavigationToolStripManager() {
			// The button is kept in a field so that Cleanup can remove the exact instance
			// Initialize added; a new button would not be found by Remove.
			fNewItemButton = new ToolStripDropDownButton(Resources.NewData16Transparent);
			// Lime pixels in the bitmap are drawn transparent; every item below uses the same key
			// colour for its image.
			fNewItemButton.ImageTransparentColor = Color.Lime;

			fNewPropertyItem = new ToolStripMenuItem("New Property", Resources.HouseImageTransparent);
			fNewPropertyItem.ImageTransparentColor = Color.Lime;
			fNewPropertyItem.Click += delegate(object sender, EventArgs e) {
				Program.UIManager.NewProperty();
			};

			fNewContactItem = new ToolStripMenuItem("New Contact", Resources.ContactImageTransparent);
			fNewContactItem.ImageTransparentColor = Color.Lime;
			fNewContactItem.Click += delegate(object sender, EventArgs e) {
				Program.UIManager.NewContact();
			};

			fNewTaskItem = new ToolStripMenuItem("New Task", Resources.Task16x16_Transparent);
			fNewTaskItem.ImageTransparentColor = Color.Lime;
			fNewTaskItem.Click += delegate(object sender, EventArgs e) {
				Program.UIManager.NewTask();
			};


			fNewWordDocumentItem = new ToolStripMenuItem("New Word Document", Resources.WordTransparent);
			fNewWordDocumentItem.ImageTransparentColor = Color.Lime;
			fNewWordDocumentItem.Click += delegate(object sender, EventArgs e) {
				// The navigation tree is refreshed only when NewWordDocument returns true, so no
				// refresh happens for a false result.
				if (Program.UIManager.NewWordDocument()) 
					Program.ControlManager.ActiveNavigationTree.RefreshData();
			};
			fNewExcelDocumentItem = new ToolStripMenuItem("New Excel Spreadsheet", Resources.ExcelTransparent);
			fNewExcelDocumentItem.ImageTransparentColor = Color.Lime;
			fNewExcelDocumentItem.Click += delegate(object sender, EventArgs e) {
				// Unlike the Word item, this refresh runs after every click, whatever
				// NewExcelDocument does.
				Program.UIManager.NewExcelDocument();
				Program.ControlManager.ActiveNavigationTree.RefreshData();
			};

			// The order of these Add calls is the order the items appear in the drop-down.
			fNewItemButton.DropDownItems.Add(fNewPropertyItem);
			fNewItemButton.DropDownItems.Add(fNewContactItem);
			fNewItemButton.DropDownItems.Add(fNewTaskItem);
			fNewItemButton.DropDownItems.Add(fNewWordDocumentItem);
			fNewItemButton.DropDownItems.Add(fNewExcelDocumentItem);
		}

		/// <summary>
		/// Initializes this instance.
		/// </summary>
		public override void Initialize() {
			// Adding the same button twice without Cleanup in between would re-add an item the
			// strip already holds.
			fToolStrip.Items.Add(fNewItemButton);
		}
		/// <summary>
		/// Cleanups this instance.
		/// </summary>
		public override void Cleanup() {
			fToolStrip.Items.Remove(fNewItemButton);
		}
	}
}
