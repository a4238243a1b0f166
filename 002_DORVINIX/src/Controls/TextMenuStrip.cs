/*
 * Builds a right-click edit menu with undo, redo, cut, copy, paste, delete and select all, whose
 * items forward to the shared Program.UIManager. Each item's enabled state follows the matching
 * flag in UIManager.EditMenuOptions through that object's change events, so the program-wide edit
 * state decides what can be clicked. The constructor reads Program.UIManager, so that must exist
 * before the menu is created.
 */
using System.Windows.Forms;

using DORVINIX.Core;
using DORVINIX.Tasks;
using DORVINIX.People;
using DORVINIX.RealEstate;
using DORVINIX.Xml;

namespace DORVINIX.Controls
{
	public class TextMenuStrip : ContextMenuStrip
	{
		private ToolStripMenuItem fUndoItem;
		private ToolStripMenuItem fRedoItem;
		private ToolStripMenuItem fCutItem;
		private ToolStripMenuItem fCopyItem;
		private ToolStripMenuItem fPasteItem;
		private ToolStripMenuItem fDeleteItem;
		private ToolStripMenuItem fSelectAllItem;

		public TextMenuStrip()
		{
			/* Initialize Components */
			fUndoItem = new ToolStripMenuItem("Undo");
			fUndoItem.ShortcutKeys = Keys.Z | Keys.Control;
			fUndoItem.Click += delegate
			{
				// The menu holds no edit logic itself; each click is forwarded to UIManager.
				Program.UIManager.Undo();
			};

			fRedoItem = new ToolStripMenuItem("Redo");
			fRedoItem.ShortcutKeys = Keys.Y | Keys.Control;
			fRedoItem.Click += delegate
			{
				Program.UIManager.Redo();
			};

			fCutItem = new ToolStripMenuItem("Cut", Properties.Resources.CutImage1);
			fCutItem.ShortcutKeys = Keys.X | Keys.Control;
			fCutItem.Click += delegate
			{
				Program.UIManager.Cut();
			};

			fCopyItem = new ToolStripMenuItem("Copy", Properties.Resources.CopyImageTransparent);
			fCopyItem.ShortcutKeys = Keys.C | Keys.Control;
			fCopyItem.Click += delegate
			{
				Program.UIManager.Copy();
			};

			fPasteItem = new ToolStripMenuItem("Paste", Properties.Resources.PasteIcon);
			fPasteItem.ShortcutKeys = Keys.V | Keys.Control;
			fPasteItem.Click += delegate
			{
				Program.UIManager.Paste();
			};

			fDeleteItem = new ToolStripMenuItem("Delete", Properties.Resources.DeleteImageTransparent);
			fDeleteItem.ShortcutKeys = Keys.Delete;
			fDeleteItem.Click += delegate
			{
				Program.UIManager.Delete();
			};

			fSelectAllItem = new ToolStripMenuItem("Select All");
			fSelectAllItem.ShortcutKeys = Keys.A | Keys.Control;
			fSelectAllItem.Click += delegate
			{
				Program.UIManager.SelectAll();
			};

			/* Add To Menu */
			Items.Add(fUndoItem);
			Items.Add(fRedoItem);
			// ToolStrip turns an item with the text "-" into a separator line.
			Items.Add("-");
			Items.Add(fCutItem);
			Items.Add(fCopyItem);
			Items.Add(fPasteItem);
			Items.Add(fDeleteItem);
			Items.Add("-");
			Items.Add(fSelectAllItem);

			foreach (ToolStripItem item in Items)
			{
				// Lime pixels in the item images are drawn as transparent.
				item.ImageTransparentColor = System.Drawing.Color.Lime;

				// Separators are not menu items, so the cast is guarded; only the real menu items
				// show their shortcut text.
				if (item is ToolStripMenuItem)
				{
					((ToolStripMenuItem)item).ShowShortcutKeys = true;
				}
			}

			/* Hookup Events */
			Program.UIManager.EditMenuOptions.UndoEnableChanged += delegate
			{
				// Items start enabled and change only when the options raise a change event. Each
				// handler reads the current flag instead of taking a value from the event.
				fUndoItem.Enabled = Program.UIManager.EditMenuOptions.UndoEnabled;
			};

			Program.UIManager.EditMenuOptions.RedoEnableChanged += delegate
			{
				fRedoItem.Enabled = Program.UIManager.EditMenuOptions.RedoEnabled;
			};

			Program.UIManager.EditMenuOptions.CutEnableChanged += delegate
			{
				fCutItem.Enabled = Program.UIManager.EditMenuOptions.CutEnabled;
			};

			Program.UIManager.EditMenuOptions.CopyEnableChanged += delegate
			{
				fCopyItem.Enabled = Program.UIManager.EditMenuOptions.CopyEnabled;
			};

			Program.UIManager.EditMenuOptions.PasteEnableChanged += delegate
			{
				fPasteItem.Enabled = Program.UIManager.EditMenuOptions.PasteEnabled;
			};

			Program.UIManager.EditMenuOptions.DeleteEnableChanged += delegate
			{
				fDeleteItem.Enabled = Program.UIManager.EditMenuOptions.DeleteEnabled;
			};

			Program.UIManager.EditMenuOptions.SelectAllEnableChanged += delegate
			{
				fSelectAllItem.Enabled = Program.UIManager.EditMenuOptions.SelectAllEnabled;
			};
		}
	}
}
