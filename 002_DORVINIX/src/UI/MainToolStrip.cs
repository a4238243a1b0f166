/*
 * A tool strip docked at the top with save, print, the edit commands and undo and redo, each
 * button forwarding its click to Program.ActiveUserProfile or Program.UIManager. After placing the
 * buttons, the constructor subscribes to the enable-changed events of the UI manager's edit and
 * file menu options, so every button except Save follows its command's enabled flag.
 * Program.UIManager and its option objects must therefore exist before this strip is constructed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using DORVINIX.Controls;

namespace DORVINIX.UI
{
    public class MainToolStrip : ToolStrip
    {
        public MainToolStrip()
        {
            // The hidden grip and Padding(3, 0, 0, 0) leave only a 3-pixel gap before the first
            // button.
            this.GripStyle = ToolStripGripStyle.Hidden;

            this.Padding = new Padding(3, 0, 0, 0);

            // Shares the static renderer of TitleToolContentPanel, so this strip is painted by
            // that same renderer object.
            this.Renderer = TitleToolContentPanel.ToolStripRenderer;

            #region Save Button

            // Save calls the active user profile directly instead of the UI manager, and no enable
            // flag is tied to it, so nothing in this class disables it.
            this.fSaveButton = new ToolStripButton("Save", Properties.Resources.SaveIcon);
            // Lime pixels in each icon are drawn transparent.
            this.fSaveButton.ImageTransparentColor = System.Drawing.Color.Lime;
            this.fSaveButton.Click += new EventHandler( 
                delegate(object sender, EventArgs e)
                {
                    // The handler ignores sender and arguments; what gets saved is up to the
                    // profile object.
                    Program.ActiveUserProfile.Save();
                }
            );

            #endregion Save Button

            #region Cut Button

            // The remaining buttons are built from an image alone, with no text.
            this.fCutButton = new ToolStripButton(Properties.Resources.CutImage1);
            this.fCutButton.ImageTransparentColor = Color.Lime;
            this.fCutButton.Click += new EventHandler(
                delegate(object sender, EventArgs e)
                {
                    Program.UIManager.Cut();
                }
            );

            #endregion Cut Button

            #region Copy Button

            this.fCopyButton = new ToolStripButton(Properties.Resources.CopyImageTransparent);
            this.fCopyButton.ImageTransparentColor = Color.Lime;
            this.fCopyButton.Click += new EventHandler(
                delegate(object sender, EventArgs e)
                {
                    Program.UIManager.Copy();
                }
            );

            #endregion Copy Button

            #region Paste Button

            this.fPasteButton = new ToolStripButton(Properties.Resources.PasteIcon);
            this.fPasteButton.ImageTransparentColor = Color.Lime;
            this.fPasteButton.Click += new EventHandler(
                delegate(object sender, EventArgs e)
                {
                    Program.UIManager.Paste();
                }
            );

            #endregion Paste Button 

            #region Delete Button

            this.fDeleteButton = new ToolStripButton(Properties.Resources.Delete16Transparent);
            this.fDeleteButton.ImageTransparentColor = Color.Lime;
            this.fDeleteButton.Click += new EventHandler(
                delegate(object sender, EventArgs e)
                {
                    Program.UIManager.Delete();
                }
            );

            #endregion Delete Button

            #region Print Button

            this.fPrintButton = new ToolStripButton(Properties.Resources.PrintIcon);
            this.fPrintButton.ImageTransparentColor = Color.Lime;
            this.fPrintButton.Click += new EventHandler(
                delegate(object sender, EventArgs e)
                {
                    Program.UIManager.Print();
                });

            #endregion Print Button

            #region Undo Button

            this.fUndoButton = new ToolStripButton(Properties.Resources.UndoIcon);
            this.fUndoButton.ImageTransparentColor = Color.Lime;
            this.fUndoButton.Click += new EventHandler(
                delegate(object sender, EventArgs e)
                {
                    Program.UIManager.Undo();
                });

            #endregion Undo Button

            #region Redo Button

            this.fRedoButton = new ToolStripButton(Properties.Resources.RedoIcon);
            this.fRedoButton.ImageTransparentColor = Color.Lime;
            this.fRedoButton.Click += new EventHandler(
                delegate(object sender, EventArgs e)
                {
                    Program.UIManager.Redo();
                });

            #endregion Redo Button

            // Left to right the order is Save, separator, Print, separator, Cut, Copy, Paste,
            // Delete, separator, Undo, Redo.
            this.Items.Add(this.fSaveButton);
            // Adding the string "-" makes the tool strip create a separator, the same as the
            // ToolStripSeparator added next.
            this.Items.Add("-");
            this.Items.Add(this.fPrintButton);
            this.Items.Add(new ToolStripSeparator());
            this.Items.Add(this.fCutButton);
            this.Items.Add(this.fCopyButton);
            this.Items.Add(this.fPasteButton);
            this.Items.Add(this.fDeleteButton);

            this.Items.Add(new ToolStripSeparator());
            this.Items.Add(this.fUndoButton);
            this.Items.Add(this.fRedoButton);

            // Buttons start enabled, the ToolStripItem default, and change only when the matching
            // event fires, so a flag set before this subscription shows only once it changes
            // again. These delegates capture this strip, so the option objects keep it reachable
            // while they hold the handlers.
            Program.UIManager.EditMenuOptions.CutEnableChanged += new EventHandler(
                delegate(object sender, EventArgs e)
                {
                    // The handler rereads the flag from EditMenuOptions because plain EventArgs
                    // carry no value; each handler below does the same for its own flag.
                    this.fCutButton.Enabled = Program.UIManager.EditMenuOptions.CutEnabled;
                }
             );

            Program.UIManager.EditMenuOptions.CopyEnableChanged += new EventHandler(
                delegate(object sender, EventArgs e)
                {
                    this.fCopyButton.Enabled = Program.UIManager.EditMenuOptions.CopyEnabled;
                }
            );

            Program.UIManager.EditMenuOptions.PasteEnableChanged += new EventHandler(
                delegate(object sender, EventArgs e)
                {
                    this.fPasteButton.Enabled = Program.UIManager.EditMenuOptions.PasteEnabled;
                }
            );

            Program.UIManager.EditMenuOptions.DeleteEnableChanged += new EventHandler(
                delegate(object sender, EventArgs e)
                {
                    this.fDeleteButton.Enabled = Program.UIManager.EditMenuOptions.DeleteEnabled;
                }
            );

            Program.UIManager.EditMenuOptions.UndoEnableChanged += new EventHandler(
                delegate(object sender, EventArgs e)
                {
                    this.fUndoButton.Enabled = Program.UIManager.EditMenuOptions.UndoEnabled;
                }
            );

            Program.UIManager.EditMenuOptions.RedoEnableChanged +=new EventHandler(
                delegate(object sender, EventArgs e)
                {
                    this.fRedoButton.Enabled = Program.UIManager.EditMenuOptions.RedoEnabled;
                }
            );

            // Print is the one button tied to FileMenuOptions instead of EditMenuOptions.
            Program.UIManager.FileMenuOptions.PrintEnableChanged += new EventHandler(
                delegate(object sender, EventArgs e)
                {
                    this.fPrintButton.Enabled = Program.UIManager.FileMenuOptions.PrintEnabled;
                }
            );

            // DockStyle.Top stretches the strip across the full width of its parent's top edge.
            this.Dock = DockStyle.Top;
        }

        ToolStripButton fSaveButton;
        ToolStripButton fCutButton;
        ToolStripButton fCopyButton;
        ToolStripButton fPasteButton;
        ToolStripButton fDeleteButton;
        ToolStripButton fPrintButton;
        ToolStripButton fUndoButton;
        ToolStripButton fRedoButton;
    }
}
