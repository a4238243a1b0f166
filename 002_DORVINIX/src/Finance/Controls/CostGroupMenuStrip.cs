/*
 * Builds the right-click menu for cost items and groups: add, clipboard, delete and print actions.
 * Clicks on add and print go to Program.CostManager, while clipboard and delete clicks go to
 * Program.UIManager. The enabled state of cut, copy, paste, delete and print mirrors the shared
 * edit and file option objects. It is set once at construction and then kept in step through their
 * change events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DORVINIX.Finance.Controls
{
    public class CostGroupMenuStrip : ContextMenuStrip
    {
        #region Fields

        /// <summary>
        /// Items are held in fields so the enable-change handlers wired in the constructor can
        /// reach them later.
        /// </summary>
        ToolStripMenuItem fAddCostItem;
        ToolStripMenuItem fAddCostGroupItem;
        ToolStripMenuItem fCutItem;
        ToolStripMenuItem fCopyItem;
        ToolStripMenuItem fPasteItem;
        ToolStripMenuItem fDeleteItem;
        ToolStripMenuItem fPrintItem;

        #endregion

        #region Constructor

        public CostGroupMenuStrip()
        {
            // Add Cost and Add Group are never disabled here, since no option object controls
            // them.
            fAddCostItem = new ToolStripMenuItem("Add Cost", DORVINIX.Properties.Resources.NewDocument16Transparent);
            fAddCostItem.Click += delegate(object sender, EventArgs e)
            {
                Program.CostManager.AddCost();
            };

            fAddCostGroupItem = new ToolStripMenuItem("Add Group", DORVINIX.Properties.Resources.NewFolder16Transparent);
            fAddCostGroupItem.Click += delegate(object sender, EventArgs e)
            {
                Program.CostManager.AddCostGroup();
            };

            fCutItem = new ToolStripMenuItem("Cut", DORVINIX.Properties.Resources.CutImage1);
            // The shortcut is mainly a label here; ShowShortcutKeys is turned on below so the key
            // text appears beside each item.
            fCutItem.ShortcutKeys = Keys.Control | Keys.X;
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

            fPasteItem = new ToolStripMenuItem("Paste", DORVINIX.Properties.Resources.PasteIcon);
            fPasteItem.ShortcutKeys = Keys.Control | Keys.V;
            fPasteItem.Click += delegate(object sender, EventArgs e)
            {
                Program.UIManager.Paste();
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
                Program.CostManager.PrintCostGroup();
            };

            // The order of these Add calls is the display order; Items.Add("-") inserts a
            // separator, which splits the menu into add, edit and print sections.
            Items.Add(fAddCostItem);
            Items.Add(fAddCostGroupItem);
            Items.Add("-");
            Items.Add(fCutItem);
            Items.Add(fCopyItem);
            Items.Add(fPasteItem);
            Items.Add(fDeleteItem);
            Items.Add("-");
            Items.Add(fPrintItem);

            // Items also holds the two separators, so the type check is needed before casting to
            // ToolStripMenuItem. Lime is the colour treated as transparent in every item image.
            foreach (ToolStripItem item in Items)
            {
                item.ImageTransparentColor = Color.Lime;

                if (item is ToolStripMenuItem)
                {
                    ((ToolStripMenuItem)item).ShowShortcutKeys = true;
                }
            }

            // Paste starts disabled and only turns on when PasteEnableChanged fires; cut, copy,
            // delete and print start as the shared options already say.
            fPasteItem.Enabled = false;
            // Reading the current values first makes the menu correct even if no change event ever
            // fires after it is created.
            fCutItem.Enabled = Program.UIManager.EditMenuOptions.CutEnabled;
            fCopyItem.Enabled = Program.UIManager.EditMenuOptions.CopyEnabled;
            fDeleteItem.Enabled = Program.UIManager.EditMenuOptions.DeleteEnabled;
            fPrintItem.Enabled = Program.UIManager.FileMenuOptions.PrintEnabled;

            // The event carries only EventArgs, so each handler rereads the matching property to
            // get the new state.
            Program.UIManager.EditMenuOptions.CutEnableChanged += delegate(object sender, EventArgs e)
            {
                fCutItem.Enabled = Program.UIManager.EditMenuOptions.CutEnabled;
            };
            Program.UIManager.EditMenuOptions.CopyEnableChanged += delegate(object sender, EventArgs e)
            {
                fCopyItem.Enabled = Program.UIManager.EditMenuOptions.CopyEnabled;
            };
            Program.UIManager.EditMenuOptions.PasteEnableChanged += delegate(object sender, EventArgs e)
            {
                fPasteItem.Enabled = Program.UIManager.EditMenuOptions.PasteEnabled;
            };
            Program.UIManager.EditMenuOptions.DeleteEnableChanged += delegate(object sender, EventArgs e)
            {
                fDeleteItem.Enabled = Program.UIManager.EditMenuOptions.DeleteEnabled;
            };
            // Print follows FileMenuOptions rather than the edit options, matching the File menu's
            // print state.
            Program.UIManager.FileMenuOptions.PrintEnableChanged += delegate(object sender, EventArgs e)
            {
                fPrintItem.Enabled = Program.UIManager.FileMenuOptions.PrintEnabled;
            };
        }

        #endregion
    }
}
