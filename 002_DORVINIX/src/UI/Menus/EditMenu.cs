/*
 * Builds the Edit menu: eight items whose clicks and shortcut keys call the matching action on the
 * program's UI manager. Separators split them into undo and redo, clipboard and delete, select
 * all, and find. After the items are added, one loop sets lime as the transparent image colour of
 * every drop-down entry and turns on shortcut display for the menu items. Each item's Enabled
 * state then follows the UI manager's EditMenuOptions through its change events. Until the first
 * such event, the items keep their default state.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using DORVINIX.Core;
using DORVINIX.Properties;
using DORVINIX.UI;

namespace DORVINIX.UI.Menus
{
	public class EditMenu : ToolStripMenuItem
	{
		/// <summary>
		/// The items are kept in fields so that the enable-change handlers can reach them later.
		/// </summary>
		private ToolStripMenuItem fUndoItem;
		private ToolStripMenuItem fRedoItem;
		private ToolStripMenuItem fCutItem;
		private ToolStripMenuItem fCopyItem;
		private ToolStripMenuItem fPasteItem;
		private ToolStripMenuItem fDeleteItem;
		private ToolStripMenuItem fSelectAllItem;
		private ToolStripMenuItem fFindItem;
		
		public EditMenu()
			: base("Edit")
		{
			// Undo
			fUndoItem = new ToolStripMenuItem("Undo", Resources.UndoIcon);
			fUndoItem.ShortcutKeys = Keys.Control | Keys.Z;
			fUndoItem.Click += delegate(object o, EventArgs e) { Program.UIManager.Undo(); };

			// Redo
			fRedoItem = new ToolStripMenuItem("Redo", Resources.RedoIcon);
			fRedoItem.ShortcutKeys = Keys.Control | Keys.Y;
			fRedoItem.Click += delegate(object o, EventArgs e) { Program.UIManager.Redo(); };

			// Cut
			fCutItem = new ToolStripMenuItem("Cut", Resources.CutImage1);
			fCutItem.ShortcutKeys = Keys.Control | Keys.X;
			fCutItem.Click += delegate(object o, EventArgs e) { Program.UIManager.Cut(); };

			// Copy
			fCopyItem = new ToolStripMenuItem("Copy", Resources.CopyImageTransparent);
			fCopyItem.ShortcutKeys = Keys.Control | Keys.C;
			fCopyItem.Click += delegate(object o, EventArgs e) { Program.UIManager.Copy(); };

			// Paste
			fPasteItem = new ToolStripMenuItem("Paste", Resources.PasteIcon);
			fPasteItem.ShortcutKeys = Keys.Control | Keys.V;
			fPasteItem.Click += delegate(object o, EventArgs e) { Program.UIManager.Paste(); };

			// Delete
			fDeleteItem = new ToolStripMenuItem("Delete", Resources.Delete16Transparent);
			// Delete uses the plain Delete key with no modifier.
			fDeleteItem.ShortcutKeys = Keys.Delete;
			fDeleteItem.Click += delegate(object o, EventArgs e) { Program.UIManager.Delete(); };
			
			// Select All
			fSelectAllItem = new ToolStripMenuItem("Select All");
			fSelectAllItem.ShortcutKeys = Keys.Control | Keys.A;
			fSelectAllItem.Click += delegate(object o, EventArgs e) { Program.UIManager.SelectAll(); };

			// Find
			fFindItem = new ToolStripMenuItem("Find...");
			fFindItem.ShortcutKeys = Keys.Control | Keys.F;
			fFindItem.Click += delegate(object o, EventArgs e) { Program.UIManager.Find(); };

			// Add Items
			DropDownItems.Add(fUndoItem);
			DropDownItems.Add(fRedoItem);
			// A "-" entry is created as a separator.
			DropDownItems.Add("-");
			DropDownItems.Add(fCutItem);
			DropDownItems.Add(fCopyItem);
			DropDownItems.Add(fPasteItem);
			DropDownItems.Add(fDeleteItem);
			DropDownItems.Add("-");
			DropDownItems.Add(fSelectAllItem);
			DropDownItems.Add("-");
			DropDownItems.Add(fFindItem);

			// The loop runs after every Add, so separators get the transparent colour too. They
			// are not ToolStripMenuItems, so the shortcut flag is skipped for them.
			foreach (ToolStripItem item in DropDownItems)
			{
				item.ImageTransparentColor = Color.Lime;
				if (item is ToolStripMenuItem)
				{
					((ToolStripMenuItem)item).ShowShortcutKeys = true;
				}
			}

			// Event Wrappers
			Program.UIManager.EditMenuOptions.UndoEnableChanged += delegate(object o, EventArgs e) { fUndoItem.Enabled = Program.UIManager.EditMenuOptions.UndoEnabled; };
			// Each handler re-reads its flag from Program.UIManager.EditMenuOptions when the event
			// fires, rather than from the event arguments.
			Program.UIManager.EditMenuOptions.RedoEnableChanged += delegate(object o, EventArgs e) { fRedoItem.Enabled = Program.UIManager.EditMenuOptions.RedoEnabled; };
			Program.UIManager.EditMenuOptions.CutEnableChanged += delegate(object o, EventArgs e) { fCutItem.Enabled = Program.UIManager.EditMenuOptions.CutEnabled; };
			Program.UIManager.EditMenuOptions.CopyEnableChanged += delegate(object o, EventArgs e) { fCopyItem.Enabled = Program.UIManager.EditMenuOptions.CopyEnabled; };
			Program.UIManager.EditMenuOptions.PasteEnableChanged += delegate(object o, EventArgs e) { fPasteItem.Enabled = Program.UIManager.EditMenuOptions.PasteEnabled; };
			Program.UIManager.EditMenuOptions.DeleteEnableChanged += delegate(object o, EventArgs e) { fDeleteItem.Enabled = Program.UIManager.EditMenuOptions.DeleteEnabled; };
			Program.UIManager.EditMenuOptions.SelectAllEnableChanged += delegate(object o, EventArgs e) { fSelectAllItem.Enabled = Program.UIManager.EditMenuOptions.SelectAllEnabled; };
			Program.UIManager.EditMenuOptions.FindEnableChanged += delegate(object o, EventArgs e) { fFindItem.Enabled = Program.UIManager.EditMenuOptions.FindEnabled; };
		}
	}
}
