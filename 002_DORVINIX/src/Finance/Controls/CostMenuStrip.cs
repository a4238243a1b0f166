/*
 * Builds the cost context menu with Cut, Copy, Delete and Print entries, each click calling the
 * UIManager command of the same name. The constructor reads Program.UIManager, so that manager
 * must exist before this menu is built. Each entry first takes its enabled state from the shared
 * options, then subscribes to that option's change event so it stays in step with the main menus
 * for as long as the options live.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DORVINIX.Finance.Controls
{
    /// <summary>
    /// Context menu for costs; each entry's Enabled state follows the shared edit and file menu
    /// options through their change events, so this menu never decides availability itself.
    /// There is no Add entry, since only groups hold costs.
    /// </summary>
    public class CostMenuStrip : ContextMenuStrip
    {
        #region Fields

        /// <summary>
        /// Kept as fields so the change handlers set up at the end of the constructor can reach
        /// each entry after construction.
        /// </summary>
        ToolStripMenuItem fCutItem;
        ToolStripMenuItem fCopyItem;
        ToolStripMenuItem fDeleteItem;
        ToolStripMenuItem fPrintItem;

        #endregion

        #region Constructor

        public CostMenuStrip()
        {
            fCutItem = new ToolStripMenuItem("Cut", DORVINIX.Properties.Resources.CutImage1);
            fCutItem.ShortcutKeys = Keys.Control | Keys.X;
            // The menu holds no command logic; the click goes straight to UIManager, which acts on
            // whatever the UI currently has active.
            fCutItem.Click += delegate(object sender, EventArgs e)
            {
                Program.UIManager.Cut();
            };

            fCopyItem = new ToolStripMenuItem("Copy", DORVINIX.Properties.Resources.CopyImageTransparent);
            fCopyItem.ShortcutKeys = Keys.Control | Keys.C;
            fCopyItem.Click += delegate(object sender, EventArgs e)
            {
                Program.UIManager.Copy();
            };

            fDeleteItem = new ToolStripMenuItem("Delete", DORVINIX.Properties.Resources.DeleteImageTransparent);
            fDeleteItem.ShortcutKeys = Keys.Delete;
            fDeleteItem.Click += delegate(object sender, EventArgs e)
            {
                Program.UIManager.Delete();
            };

            fPrintItem = new ToolStripMenuItem("Print", DORVINIX.Properties.Resources.PrintIcon);
            fPrintItem.ShortcutKeys = Keys.Control | Keys.P;
            fPrintItem.Click += delegate(object sender, EventArgs e)
            {
                Program.UIManager.Print();
            };

            // Entries show in this order, with the separator between the edit commands and Print.
            Items.Add(fCutItem);
            Items.Add(fCopyItem);
            Items.Add(fDeleteItem);
            Items.Add("-");
            Items.Add(fPrintItem);

            // The "-" entry becomes a separator, so only real menu items get their shortcut text
            // shown.
            foreach (ToolStripItem item in Items)
            {
                // Pixels of pure lime in each entry's image are drawn transparent; the separator
                // gets the setting too, though it has no image.
                item.ImageTransparentColor = Color.Lime;

                if (item is ToolStripMenuItem)
                {
                    ((ToolStripMenuItem)item).ShowShortcutKeys = true;
                }
            }

            // The entries start as the shared options already say.
            fCutItem.Enabled = Program.UIManager.EditMenuOptions.CutEnabled;
            fCopyItem.Enabled = Program.UIManager.EditMenuOptions.CopyEnabled;
            fDeleteItem.Enabled = Program.UIManager.EditMenuOptions.DeleteEnabled;
            fPrintItem.Enabled = Program.UIManager.FileMenuOptions.PrintEnabled;

            // Each handler reads the option's current value rather than anything from the event,
            // so an option only has to raise its event after changing.
            Program.UIManager.EditMenuOptions.CutEnableChanged += delegate(object sender, EventArgs e)
            {
                fCutItem.Enabled = Program.UIManager.EditMenuOptions.CutEnabled;
            };
            Program.UIManager.EditMenuOptions.CopyEnableChanged += delegate(object sender, EventArgs e)
            {
                fCopyItem.Enabled = Program.UIManager.EditMenuOptions.CopyEnabled;
            };
            Program.UIManager.EditMenuOptions.DeleteEnableChanged += delegate(object sender, EventArgs e)
            {
                fDeleteItem.Enabled = Program.UIManager.EditMenuOptions.DeleteEnabled;
            };
            // Print follows the file menu options, unlike the three edit entries above.
            Program.UIManager.FileMenuOptions.PrintEnableChanged += delegate(object sender, EventArgs e)
            {
                fPrintItem.Enabled = Program.UIManager.FileMenuOptions.PrintEnabled;
            };
        }

        #endregion
    }
}
